// The console player: a stand-in for the Unity player, not part of the game. It loads a scene, runs
// frames and feeds the commands read from standard input, one a line:
//   wait S | tap NAME | drag NAME X Y | key escape | send NAME MESSAGE | show NAME | prefs | quit
// Usage: Player [Scene] [--prefs FILE] [--seed N]
using System;
using System.IO;
using System.Linq;
using UnityEngine;

string scene = Engine.BuildOrder[0];
string prefs = Path.Combine(Path.GetTempPath(), "game-prefs.txt");
int seed = Environment.TickCount;
for (int i = 0; i < args.Length; i++)
{
	if (args[i] == "--prefs") prefs = args[++i];
	else if (args[i] == "--seed") seed = int.Parse(args[++i]);
	else scene = args[i];
}

Engine.Reset(seed);
Engine.Printed += Console.WriteLine;
PlayerPrefs.Load(prefs);
Engine.LoadScene(scene);
Engine.Step();

string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
	string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0) continue;
	string rest = string.Join(" ", words.Skip(1));
	try
	{
		switch (words[0])
		{
			case "wait": Engine.Wait(double.Parse(rest, System.Globalization.CultureInfo.InvariantCulture)); break;
			case "tap": Engine.Tap(Engine.Find(rest)); break;
			case "drag":
				Engine.Drag(Engine.Find(string.Join(" ", words.Skip(1).SkipLast(2))),
					new Vector3(float.Parse(words[^2], System.Globalization.CultureInfo.InvariantCulture), float.Parse(words[^1], System.Globalization.CultureInfo.InvariantCulture), 0));
				break;
			case "key": Engine.Key(Enum.Parse<KeyCode>(rest, true)); break;
			case "send": Engine.Find(string.Join(" ", words.Skip(1).SkipLast(1))).SendMessage(words[^1]); Engine.Step(); break;
			case "show": foreach (string l in Engine.Describe(Engine.Find(rest))) Console.WriteLine(l); break;
			case "prefs": foreach (var kv in PlayerPrefs.values) Console.WriteLine(kv.Key + " = " + kv.Value); break;
			case "quit": Engine.quit = true; break;
			default: Console.WriteLine("unknown command: " + words[0]); break;
		}
	}
	catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
	{
		Console.WriteLine(e.Message);
	}
}
PlayerPrefs.Save();
Console.WriteLine("quit");
