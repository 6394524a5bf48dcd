// The start: builds the scene, then plays the player's actions from standard input, one a line,
// running a frame after each and printing what the screen shows.
using System;
using UnityEngine;

namespace Example
{
    public static class Program
    {
        public static void Main()
        {
            Scene scene = new Scene();
            Engine.RunFrame();
            Console.Write(scene.Screen());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line.Trim().Length == 0)
                    continue;
                Console.WriteLine("> " + line);
                Console.Write(scene.Play(line));
            }
        }
    }
}
