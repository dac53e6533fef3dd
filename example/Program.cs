// Starts the game: builds the table and plays the engine's part, one typed command a line.
using System;
using UnityEngine;

var table = new Table();
Console.WriteLine(table);
string line;
// The loop also ends at the end of input, when ReadLine gives null.
while (!Application.quitRequested && (line = Console.ReadLine()) != null)
{
    Console.WriteLine(table.Command(line) ? table.ToString()
        : "commands: slider N (0 to 3), ante, card N (1 to 5), swap, swapall, pass, bet, wait SECONDS, exit");
}
