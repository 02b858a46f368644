/*
 * The start: builds the menu scene and plays the game from commands on standard input, one a
 * line, until quit, the end of input or the game's own Quit.
 */
using System;

public static class Program
{
	public static int Main ()
	{
		var game = new Game ();
		for (string line; (line = Console.ReadLine ()) != null && game.Command (line);) {
		}
		return 0;
	}
}
