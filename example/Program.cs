// Starts the app's scene and runs the host's events read from standard input, one a line; what
// the player would see or hear is printed as it happens.
using System;

public static class Program
{
    public static void Main()
    {
        Scene scene = new Scene();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
            Console.WriteLine("> " + line.Trim());
            scene.Run(line);
        }
    }
}
