// Starts the game in the scene named by the first argument (by default the intro cinematic) and reads the host's commands.
using System;
using UnityEngine;

Application.quitting += () => Host.quit = true;
Host.Start(args.Length > 0 ? args[0] : "Intro");
for (string line; !Host.quit && (line = Console.ReadLine()) != null;)
{
    try
    {
        Host.Execute(line);
    }
    catch (Exception e)
    {
        Console.WriteLine("? " + e.Message);
    }
}
