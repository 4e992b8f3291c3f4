using System;
using UnityEngine;

// The start: builds the scene and runs it on commands from standard input, one a line.
public static class Program
{
	public static void Main()
	{
		var game = new Game();
		string line;
		while (Application.isPlaying && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine(game.Run(line));
		}
	}
}
