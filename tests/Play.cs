using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine and GameManager are global: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene the way the console player does, from a new install.</summary>
static class Play
{
	/// <param name="saved">sets the prefs that an earlier run left</param>
	public static void Scene(string name, int seed = 1, Action saved = null)
	{
		typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Engine.Reset(seed);
		saved?.Invoke();
		Engine.LoadScene(name);
		Engine.Step();
	}

	public static GameObject Find(string name) { return Engine.Find(name); }
	public static void Tap(string name) { Engine.Tap(Engine.Find(name)); }
	public static string Sprite(string name) { return Find(name).GetComponent<tk2dSprite>().CurrentSprite.name; }
	public static bool Shown(string name) { return Find(name).GetComponent<Renderer>().enabled; }
	public static bool Printed(string line) { return Engine.Log.Contains(line); }
	public static bool Pulsing(string name) { return Find(name).GetComponent<iTween>() != null; }
	public static bool Clickable(string name) { return Find(name).GetComponent<tk2dButton>().enabled; }
	public static List<GameObject> HelpPanels() { return Enumerable.Range(1, 4).Select(i => Find("HelpDialog").transform.FindChild("help" + i).gameObject).ToList(); }

	/// <summary>Customers standing at their spot, still waiting to be served.</summary>
	public static List<Character> Waiting()
	{
		return GameManager.Instance.characterArr.Where(c => c.isCheckMiss && c.newCharacter.tag == "play"
			&& (c.newCharacter.transform.position - Find("pos" + c.xPos).transform.position).magnitude < 0.01f).ToList();
	}
	public static Character WaitForCustomer()
	{
		for (int i = 0; i < 600 && Waiting().Count == 0; i++) Engine.Step();
		return Waiting().First();
	}
	public static Transform OrderItem(Character c) { return c.newCharacter.transform.GetChild(2).FindChild(c.orderList[0]); }

	/// <summary>Drags the shelf item of the customer's order (or the one named) onto the order.</summary>
	public static void Serve(Character c, string item = null)
	{
		Engine.Drag(Find(item ?? c.orderList[0]), OrderItem(c).position);
	}
}
