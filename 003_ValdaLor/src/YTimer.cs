using System;

namespace ValdaLor
{
    /// <summary>
    /// A delay on the engine's game time that restarts each time it fires.
    /// </summary>
    public class YTimer
    {
        private bool timeFlagStart;
        private float startTime;

        public YTimer()
        {
        }

        /// <summary>
        /// The first call starts the timer; returns true once timeRequired seconds have passed
        /// since then, and starts over.
        /// </summary>
        public bool CheckTimeCounter(float timeRequired)
        {
            float now = (float)Engine.GameTime.TotalGameTime.TotalSeconds;
            if (!timeFlagStart)
            {
                startTime = now;
                timeFlagStart = true;
            }
            if (now - startTime >= timeRequired)
            {
                timeFlagStart = false;
                return true;
            }
            return false;
        }
    }
}
