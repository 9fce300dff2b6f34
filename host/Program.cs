// The start: the host program does the engine's part for the game's scripts. It registers the
// scenes, loads the first, and turns each typed line into what a player's press or contact causes.
using System;
using UnityEngine;

Scenes.Register();
bool quit = false;
Application.quitting += () => quit = true;
Commands.Run("load 0");
string line;
while (!quit && (line = Console.ReadLine()) != null)
{
    Commands.Run(line);
}
PlayerPrefs.Save();
