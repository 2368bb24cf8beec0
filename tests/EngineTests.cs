using System;
using ValdaLor;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Tests of the ValdaLor engine as the games drive it.
    /// </summary>
    public class EngineTests
    {
        [Fact]
        public void GameStateStartsAtNone()
        {
            Assert.Equal(StateOfGame.None, default(StateOfGame));
        }
    }
}
