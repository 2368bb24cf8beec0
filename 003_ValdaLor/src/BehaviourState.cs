namespace ValdaLor
{
    /// <summary>
    /// How a free moving object behaves towards its target object
    /// </summary>
    public enum BehaviourState
    {
        /// <summary>
        /// Wander is zero and the default; it is also what an object without a target does.
        /// </summary>
        Wander,
        Chase,
        Flee
    }
}
