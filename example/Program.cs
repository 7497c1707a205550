// The start: builds the menu scene and reads commands, one a line, until quit, the end of input,
// or the game quits.
using UnityEngine;

Host.Start();
string line;
while (!Engine.quit && (line = System.Console.ReadLine()) != null && line.Trim() != "quit")
{
	Host.Run(line);
}
