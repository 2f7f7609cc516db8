using System;

namespace MainNamespace
{
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    public static class Program
    {
        [STAThread]
        static void Main()
        {
            using (var game = new MainGame())
                game.Run();
        }
    }
}
