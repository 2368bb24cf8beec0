/*
 * Names what a player is doing, either moving in a direction or standing at a board element, from
 * Idle at zero to CameraUpdateState at eighteen.
 */
namespace MarioPartyGame
{
    public enum PlayerState
    {
        /// <summary>
        /// Zero, so a new PlayerState is Idle; IsAtSquare below shares this value.
        /// </summary>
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
        IsAtSquare = Idle
    }
}
