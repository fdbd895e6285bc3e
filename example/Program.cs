// Starts the game's scripts: loads the menu, then reads one command a line from standard input.
using System;

namespace Example
{
    public static class Program
    {
        public static void Main()
        {
            Host.Start();
            string line;
            while ((line = Console.ReadLine()) != null) Host.Run(line);
        }
    }
}
