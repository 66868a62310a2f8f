using System;
using UnityEngine;

// Register the five scenes and load the first, as the engine does when the game starts
Host.Start();
Console.WriteLine(Host.Screen());

// Play each input line until the input ends or Quit ends the game
string line;
while (Application.isPlaying && (line = Console.ReadLine()) != null)
{
    Console.WriteLine(Host.Play(line));
}
