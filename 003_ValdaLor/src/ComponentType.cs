namespace ValdaLor
{
    /// <summary>
    /// Kind of a game object; each game names the same three kinds differently, so each pair
    /// shares one value.
    /// </summary>
    public enum ComponentType
    {
        nonLiving,
        DRAWABLE = nonLiving,
        Player,
        MonoToy = Player,
        Stationary,
        ActivePickable = Stationary
    }
}
