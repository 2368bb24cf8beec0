namespace ValdaLor
{
    /// <summary>
    /// types of shakingDirecton 
    /// </summary>
    public enum ShakingDirection
    {
        /// <summary>
        /// Horizontal is zero, so an unset direction defaults to Horizontal.
        /// </summary>
        Horizontal,
        Vertical
    }
}
