using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine and GameManager are global: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene the way the console player does, from a new install.</summary>
static class Play
{
	public static void Scene(string name, int seed = 1)
	{
		typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Engine.Reset(seed);
		Engine.LoadScene(name);
		Engine.Step();
	}

	public static GameObject Find(string name) { return Engine.Find(name); }
	public static void Tap(string name) { Engine.Tap(Engine.Find(name)); }
	public static string Sprite(string name) { return Find(name).GetComponent<tk2dSprite>().CurrentSprite.name; }
	public static bool Shown(string name) { return Find(name).GetComponent<Renderer>().enabled; }
	public static bool Printed(string line) { return Engine.Log.Contains(line); }
}
