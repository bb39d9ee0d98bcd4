// Host program: builds scene 0 and plays on typed commands, one a line on standard input.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		EngineHost.Boot(0);
		string line;
		while ((line = Console.ReadLine()) != null)
			if (!Commands.Run(line, Console.Out)) break;
	}
}
