using System;

// Starts the Game scene with the selected car (0 to 4, default 0) and reads commands from standard input.
public static class Program {

	public static void Main(string[] args) {
		Console.WriteLine(GameScene.Open(args.Length > 0 ? int.Parse(args[0]) : 0));
		string line;
		while((line = Console.ReadLine()) != null && line.Trim() != "quit")
			Console.WriteLine(GameScene.Do(line));
	}
}
