using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The engine is one per process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Reaches a level the way the player does, from the splash.
static class Session
{
	public static void Menu(int diamonds = 0)
	{
		Host.Boot();
		PlayerPrefs.SetInt("Diamonds", diamonds);
		Host.Tap(Host.Center);
	}

	public static GameObject Game()
	{
		Menu();
		MainMenuManager.Instance.Play();
		Host.Run(0.5f);
		return GameObject.Find("Player");
	}

	public static obstaclespawningscrpit Spawner { get { return Object.FindObjectOfType<obstaclespawningscrpit>(); } }

	public static GameObject Hit(GameObject player, Transform prefab)
	{
		GameObject other = Host.Spawn(prefab, player.transform.position);
		Host.Contact(player, other);
		Host.Run(Host.Frame);
		return other;
	}

	public static List<GameObject> Clones(string name)
	{
		return new List<GameObject>(System.Array.FindAll(Object.FindObjectsOfType<GameObject>(), g => g.name == name + "(Clone)"));
	}

	// What the stand-ins print from now on.
	public static StringWriter Log()
	{
		StringWriter log = new StringWriter();
		System.Console.SetOut(log);
		return log;
	}
}
