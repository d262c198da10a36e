using System;

// Starts the game at its first scene, MainMenu, then plays the commands read from standard input, one a
// line, until quit or the end of input.
Host.Start();
string line;
while ((line = Console.ReadLine()) != null && Host.Execute(line)) { }
