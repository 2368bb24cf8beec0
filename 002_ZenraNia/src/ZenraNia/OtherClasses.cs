/*
 * Declares GamePlayState, the phases of play such as turns, questions, the wheel, effects, camera
 * changes and the final view, and LevelEndTitle, the stages of a level-end title. None is the
 * first member of each, so it is their default value.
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
    #region GamePlayState 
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
    
    enum LevelEndTitle
    {
        None,
        Start,
        Bounce,
        End
    }
   
    #endregion
}
