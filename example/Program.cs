using System;
using UnityEngine;

// The start: loads the scene, then plays the player's actions from standard input, one a line.
public static class Program
{
	public static void Main()
	{
		Scene.Load();
		Print();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0)
				continue;
			Console.WriteLine("> " + line);
			try
			{
				Scene.Act(line);
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.GetBaseException().Message);
			}
			Print();
		}
	}

	static void Print()
	{
		foreach (var change in Scene.Changes())
			Console.WriteLine("  " + change);
	}
}
