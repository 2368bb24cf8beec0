/*
 * Declares the value sets for moving on the board: BlockDirection for the seven ways a block can
 * move, JunctionType for the kinds of path junction, and PlayerState for what a player is doing or
 * standing on. Some JunctionType and PlayerState members are aliases that carry another member's
 * value.
 */
#region Using Directives
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using ValdaLor;


#endregion

namespace ZenraNia
{
    #region Particle PlayState 

    public enum BlockDirection
    {
        MoveNone,
        MoveRight,
        MoveUp, 
        MoveLeft,
        MoveDown,
        MoveFront,
        MoveBackward
        

    }
    public enum JunctionType
    { 
    None,
    LeftRight,
    UpRight,
    DownRight,
    LeftDown,
    leftUp,
    ForwardRight,
    BackwardRight,
    LeftBackward,
    LeftForward,
    // Names the level layouts use, each standing for the pair of directions met there.
    FourthJ = LeftRight,
    /// <summary>
    /// SecondJ, JT3 and UpRight are one value, so a switch can list only one of them and ToString
    /// may return any of the three names.
    /// </summary>
    SecondJ = UpRight,
    NinethJ = DownRight,
    JT2 = LeftRight,
    JT3 = UpRight,
    JT4 = DownRight,
    JT5 = LeftDown,
    JT6 = leftUp,
    JT7 = ForwardRight,
    JT8 = BackwardRight,
    JT9 = LeftBackward,
    JT10 = LeftForward
     
    }

    public enum PlayerState
    {
        Idle,
        Moveleft,
        MoveRight,
        MoveUp,
        MoveDown,
        MoveFront,
        MoveBackwards,
        IsAtLadder,
        IsAtJunction,
        IsAtGift,
        IsAtStation,
        IsAtQuestion,
        IsAtMiniTrophy,
        IsAtFinalTrophy,
        IsAtBasket,
        IsAtNonSurprisingElement,
        IsAtBoon,
        IsAtWheelState,
        CameraUpdateState,
        // Standing still on a square between moves.
        Static = Idle,
    }
    #endregion
}
