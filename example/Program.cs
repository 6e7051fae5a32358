using System;
using UnityEngine;

// Starts the game and runs it from commands read line by line, until the input ends or the game
// quits. See Commands for what a line may say.
Scenes.Start();
string line;
while (!EngineHost.Quit && (line = Console.ReadLine()) != null)
{
    Commands.Run(line);
}
