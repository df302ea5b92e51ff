// The start: builds the game's scenes and reads the player's commands, one a line, until Quit or the end of input.
using System;
using UnityEngine;

var game = new Game();
Console.WriteLine(game.Screen());
string line;
while (!Application.hasQuit && (line = Console.ReadLine()) != null)
    Console.WriteLine(game.Do(line));
