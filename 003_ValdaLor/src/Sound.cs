using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace ValdaLor
{
    /// <summary>
    /// Sound effects by cue name and the background song. A cue "X" is the sound effect
    /// "Content/Audio/X" and the background sound "Y" the song "Content/Audio/Y"; the song plays
    /// through the MediaPlayer, so the music settings of the menus act on it.
    /// </summary>
    public class Sound : Component
    {
        private string soundName = string.Empty;
        private string backGroundSound = string.Empty;
        private bool playBackgroundInLoop;
        private bool playSimultaneously;
        private bool apply3DSound;
        private SoundStatus soundState;
        private float volume = 1.0f;
        private SoundEffectInstance soundInstance;
        /// <summary>
        /// The song the last Play loaded.
        /// </summary>
        public Song mBackgroundMusic;

        #region Accessors

        /// <summary>
        /// The cue the next PlaySound plays.
        /// </summary>
        public string SoundName
        {
            get { return soundName; }
            set { soundName = value; }
        }

        public string BackGroundSound
        {
            get { return backGroundSound; }
            set { backGroundSound = value; }
        }

        public bool PlayBackgroundInLoop
        {
            get { return playBackgroundInLoop; }
            set { playBackgroundInLoop = value; }
        }

        /// <summary>
        /// When false a new effect stops the one still playing.
        /// </summary>
        public bool PlaySimultaneously
        {
            get { return playSimultaneously; }
            set { playSimultaneously = value; }
        }

        public bool Apply3DSound
        {
            get { return apply3DSound; }
            set { apply3DSound = value; }
        }

        /// <summary>
        /// Off silences the effects; the background song is left to the MediaPlayer.
        /// </summary>
        public SoundStatus SoundState
        {
            get { return soundState; }
            set { soundState = value; }
        }

        /// <summary>
        /// The effect volume; the menus step it within 0 to 2, and everything above 1 plays at
        /// full volume.
        /// </summary>
        public float Volume
        {
            get { return volume; }
            set { volume = value; }
        }

        #endregion Accessors

        /// <summary>
        /// The effects are single content files, so the audio project names no bank to load.
        /// </summary>
        public Sound(string audioProject, GameScreen parent)
            : base(parent)
        {
        }

        /// <summary>
        /// Adds this sound to each screen's component list at most once.
        /// </summary>
        public void AssignParents(params GameScreen[] parents)
        {
            for (int ctr = 0; ctr < parents.Length; ctr++)
            {
                if (!parents[ctr].components.Contains(this))
                {
                    parents[ctr].components.Add(this);
                }
            }
        }

        /// <summary>
        /// Plays SoundName once, unless the sound state is Off.
        /// </summary>
        public void PlaySound()
        {
            if (soundState == SoundStatus.Off)
                return;
            if (!playSimultaneously && soundInstance != null)
            {
                soundInstance.Stop();
            }
            soundInstance = Engine.Content.Load<SoundEffect>("Content/Audio/" + soundName).CreateInstance();
            soundInstance.Volume = MathHelper.Clamp(volume, 0.0f, 1.0f);
            soundInstance.Play();
        }

        /// <summary>
        /// Loads BackGroundSound and starts it; every kind of music plays the background sound.
        /// </summary>
        public void Play(Music music)
        {
            mBackgroundMusic = Engine.Content.Load<Song>("Content/Audio/" + backGroundSound);
            MediaPlayer.IsRepeating = playBackgroundInLoop;
            MediaPlayer.Play(mBackgroundMusic);
        }
    }
}
