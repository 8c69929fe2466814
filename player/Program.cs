using System;
using System.Text;

namespace FishGame
{
    static class Program
    {
        static void Main()
        {
            Console.OutputEncoding = Encoding.UTF8;
            Game.Start();
            string line;
            while ((line = Console.ReadLine()) != null && Game.Run(line))
            {
            }
        }
    }
}
