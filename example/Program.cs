// The start: Unity's part. Loads the menu, runs the frame loop and reads one command a line.
using System;

Scenes.Boot();
UnityEngine.Host.Run(Game.Step);
Console.Write(Game.Screen(true));
string line;
while (!UnityEngine.Host.QuitRequested && (line = Console.ReadLine()) != null)
{
    Console.WriteLine("> " + line);
    try
    {
        Console.Write(Game.Do(line));
    }
    catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
    {
        Console.WriteLine("error: " + e.Message);
    }
}
