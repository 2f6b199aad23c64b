/*
 * Starts the game in the engine stand-in: loads Menu, then reads typed commands until input ends.
 * The script's Debug.Log lines are printed as they come; after each command the texts of the
 * active Text and TextMeshPro components that changed follow.
 */
using System;

public static class Program
{
    public static void Main()
    {
        Console.Write(Host.Start());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0) continue;
            Console.WriteLine("> " + line);
            Console.Write(Host.Do(line));
        }
    }
}
