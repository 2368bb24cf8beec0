using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using ValdaLor;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The steps both games' tests play Game1 with: a Game1 as Program starts it, its private
    /// fields read and set by name, waits over frames, the menu keys, the title page and New Game.
    /// </summary>
    public static class GameSteps
    {
        private const BindingFlags AnyMember = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

        private static readonly Dictionary<Assembly, Dictionary<FieldInfo, object>> firstStatics = new Dictionary<Assembly, Dictionary<FieldInfo, object>>();

        #region Game1 and its fields

        /// <summary>
        /// Program starts one Game1 in a process; each test's game starts with the static fields of
        /// its game (lists by their contents) as the first game of the process found them.
        /// </summary>
        public static T NewGame<T>() where T : Game, new()
        {
            Dictionary<FieldInfo, object> statics;
            if (!firstStatics.TryGetValue(typeof(T).Assembly, out statics))
            {
                statics = firstStatics[typeof(T).Assembly] = new Dictionary<FieldInfo, object>();
                foreach (Type type in typeof(T).Assembly.GetTypes())
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!field.IsLiteral && !type.ContainsGenericParameters)
                        {
                            object value = field.GetValue(null);
                            statics[field] = value is IList ? new ArrayList((IList)value) : value;
                        }
                    }
                }
            }
            foreach (KeyValuePair<FieldInfo, object> first in statics)
            {
                IList list = first.Key.GetValue(null) as IList;
                if (list != null && first.Value is ArrayList)
                {
                    list.Clear();
                    foreach (object item in (ArrayList)first.Value)
                    {
                        list.Add(item);
                    }
                }
                else if (!first.Key.IsInitOnly)
                {
                    first.Key.SetValue(null, first.Value);
                }
            }
            return new T();
        }

        public static FieldInfo FieldOf(object target, string name)
        {
            return target.GetType().GetField(name, AnyMember);
        }

        /// <summary>
        /// The field of that name, or else the property.
        /// </summary>
        public static T Get<T>(object target, string name)
        {
            FieldInfo field = FieldOf(target, name);
            return (T)(field != null ? field.GetValue(target) : target.GetType().GetProperty(name, AnyMember).GetValue(target));
        }

        public static void Set(object target, string name, object value)
        {
            FieldOf(target, name).SetValue(target, value);
        }

        public static LevelManager Levels(Game game)
        {
            return Get<LevelManager>(game, "levelManager");
        }

        public static MenuSystem Menu(Game game)
        {
            return Levels(game).MenuSystem;
        }

        public static string PlayState(Game game)
        {
            return Get<object>(game, "gamePlayState").ToString();
        }

        /// <summary>
        /// The game's hero, as the game's own Player type T.
        /// </summary>
        public static T Hero<T>(Game game)
        {
            return Get<T>(game, "hero");
        }

        public static T Computer<T>(Game game)
        {
            return Get<T>(game, "computer");
        }

        /// <summary>
        /// The values that many of the game's die rolls (its GetRandomValue) gave.
        /// </summary>
        public static SortedSet<int> Rolls(Game game)
        {
            MethodInfo roll = game.GetType().GetMethod("GetRandomValue", AnyMember);
            SortedSet<int> values = new SortedSet<int>();
            for (int i = 0; i < 300; i++)
            {
                values.Add((int)roll.Invoke(game, null));
            }
            return values;
        }

        /// <summary>
        /// The pixel the engine's last Draw left on the back buffer at a screen point.
        /// </summary>
        public static Color PixelAt(Vector2 point)
        {
            Color[] pixel = new Color[1];
            Engine.GraphicsDevice.GetBackBufferData(new Rectangle((int)point.X, (int)point.Y, 1, 1), pixel, 0, 1);
            return pixel[0];
        }

        /// <summary>
        /// Whether the game has called Exit: MonoGame's platform then ends the run loop.
        /// </summary>
        public static bool IsExiting(Game game)
        {
            return Get<int>(Get<object>(game, "Platform"), "_isExiting") != 0;
        }

        #endregion

        #region Waits and steps

        /// <summary>
        /// Runs frames until the condition holds, at most limit of them, and answers whether it holds.
        /// </summary>
        public static bool Until(GameRunner runner, Func<bool> condition, int limit = 20000)
        {
            for (int i = 0; i < limit && !condition(); i++)
            {
                runner.Frames();
            }
            return condition();
        }

        /// <summary>
        /// Runs until the active menu page has faded in and takes keys.
        /// </summary>
        public static void Settle(GameRunner runner)
        {
            Until(runner, () => Menu(runner.Game).ActiveScreen.windowState == WindowState.Active);
        }

        /// <summary>
        /// Moves down the page's items and opens the one reached.
        /// </summary>
        public static void Choose(GameRunner runner, int downs)
        {
            for (int i = 0; i < downs; i++)
            {
                runner.Tap(Keys.Down);
            }
            runner.Tap(Keys.Enter);
            Settle(runner);
        }

        /// <summary>
        /// Escape, back to the page before, and waits until it takes keys.
        /// </summary>
        public static void Back(GameRunner runner)
        {
            runner.Tap(Keys.Escape);
            Settle(runner);
        }

        /// <summary>
        /// The first frame, the start page's five seconds (which take many fast frames), then the
        /// title page taking keys.
        /// </summary>
        public static Game StartAtTitle(GameRunner runner)
        {
            Game game = runner.Game;
            runner.Frames();
            Assert.True(Until(runner, () => Menu(game).ActiveScreen == Menu(game).StartScreen, 100000));
            Settle(runner);
            return game;
        }

        /// <summary>
        /// New Game from the title, then level 1's pages until the hero's turn.
        /// </summary>
        public static Game StartLevelOne(GameRunner runner)
        {
            Game game = StartAtTitle(runner);
            Choose(runner, 0);
            Choose(runner, 0);
            runner.Tap(Keys.Enter);
            PassLevelPages(runner);
            return game;
        }

        /// <summary>
        /// Enter on the intro page where it shows and on the level's page, then frames until the
        /// level's loading thread is done and the hero's turn is announced.
        /// </summary>
        public static void PassLevelPages(GameRunner runner)
        {
            Game game = runner.Game;
            Until(runner, () => Levels(game).LevelManagerState == LevelManagerState.StartScreen
                || Levels(game).LevelManagerState == LevelManagerState.LevelMenuScreen);
            if (Levels(game).LevelManagerState == LevelManagerState.StartScreen)
            {
                runner.Tap(Keys.Enter);
            }
            Until(runner, () => Levels(game).LevelManagerState == LevelManagerState.LevelMenuScreen);
            runner.Tap(Keys.Enter);
            Assert.True(Until(runner, () => PlayState(game) == "HeroState" && !Get<bool>(game, "threadFlag")
                && Get<object>(game, "dialogWindow").ToString() == "WindowMessage"));
        }

        #endregion
    }
}
