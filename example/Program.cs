// Starts the game and reads typed commands, one a line, printing the screen after each.
using System;

Host.Start ();
Console.Write (Host.Show ());
string line;
while ((line = Console.ReadLine ()) != null) {
	if (!Host.Run (line)) {
		Console.WriteLine ("commands: tap X Y | drag X1 Y1 X2 Y2 | click OBJECT METHOD [ARG] | key K | wait S");
		continue;
	}
	Console.Write (Host.Show ());
}
