namespace MarioPartyGame
{
    /// <summary>
    /// Members number from zero in declared order, so StarAnimation is the default value.
    /// </summary>
    enum AnimationType
    {
        StarAnimation,
        QuestionAnimation,
        GemAnimation,
        TrophyAnimation
    }
}
