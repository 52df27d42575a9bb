using System;

namespace Play
{
    /// <summary>Reads one command a line from standard input and plays the game from Splash.</summary>
    public static class Program
    {
        public static void Main()
        {
            Console.OutputEncoding = System.Text.Encoding.UTF8;
            UnityEngine.EngineHost.Echo = true;
            Game.Start();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string output = Game.Do(line);
                if (!string.IsNullOrEmpty(output))
                {
                    Console.WriteLine(output);
                }
            }
        }
    }
}
