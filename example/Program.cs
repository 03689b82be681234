// The start: reads the host's commands (see Commands) from standard input and runs the frames.
using System;

Scenes.Register();
Commands.RealTime = true;
string line;
while ((line = Console.ReadLine()) != null)
{
    try
    {
        Commands.Run(line);
    }
    catch (Exception e)
    {
        Console.WriteLine("error: " + e.Message);
    }
}
