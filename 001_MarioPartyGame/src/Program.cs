/*
 * Starts the program by creating Game1 and running it, disposing the game once Run returns.
 */
namespace MarioPartyGame
{
    static class Program
    {

        static void Main(string[] args)
        {
            using (Game1 game = new Game1())
            {
                game.Run();
            }
        }
    }
}
