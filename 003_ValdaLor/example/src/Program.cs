/*
 * Creates the example game, runs it, and disposes it once Run returns.
 */
namespace ValdaLorExample
{
    static class Program
    {
        static void Main(string[] args)
        {
            using (ExampleGame game = new ExampleGame())
            {
                game.Run();
            }
        }
    }
}
