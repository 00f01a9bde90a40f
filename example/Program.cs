using System;

/// <summary>
/// The start: plays scene 1 at the level and ship given (both 0 when left out), one typed command
/// a line, until the input ends, `quit`, or the menu (scene 0) is asked for.
/// </summary>
public static class Program {
	public static void Main (string[] args) {
		Scene.Play(args.Length > 0 ? int.Parse(args[0]) : 0, args.Length > 1 ? int.Parse(args[1]) : 0);
		Console.WriteLine(Scene.Status());
		string line;
		while (!Scene.menu && (line = Console.ReadLine()) != null && line.Trim() != "quit")
			Console.WriteLine(Scene.Do(line));
	}
}
