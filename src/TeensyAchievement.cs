/*
 * Serializable record pairing a name and points with per-platform IDs.
 */
using UnityEngine;

[System.Serializable]
public class TeensyAchievement {
	public string Name;
	public string iOSID;
	public string androidID;
	public string points;
}
