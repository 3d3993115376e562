using System;

/// <summary>Starts the game at its boot scene and reads commands, one a line, from the keyboard or a piped file.</summary>
public static class Program
{
	public static int Main(string[] args)
	{
		Game.Start();
		Console.WriteLine("Commands: tap NAME, swipe up|down|left|right, key KEYCODE, wait SECONDS, show [NAME], quit");
		UnityEngine.Host.Frames(2);
		string line;
		bool running = true;
		while (running && (line = Console.ReadLine()) != null) running = Game.Run(line);
		if (running) UnityEngine.Host.Quit();
		return 0;
	}
}
