/*
 * Names the game play states, numbered in declaration order from None at zero to Start at
 * nineteen, so None is the default.
 */
namespace MarioPartyGame
{
    enum GamePlayState
    {
        None,
        HeroState,
        Player2State,
        ComputerState,
        Hold,
        QuestionStartState,
        QuestionState,
        Flying,
        PlayEffect,
        AtMiniTrophy,
        AtFinalTrophy,
        AtBasket,
        AtNonSurprisingElementState,
        AtPlayBoon,
        ChangeCameraState,
        XmlErrorState,
        CompleteView,
        WheelStartState,
        WheelState,
        Start
    }
}
