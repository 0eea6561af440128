// Stand-in for the ad networks (AdMob, PlayHaven, Chartboost, TapJoy) and the achievements
// service: no ad is fetched or shown; each request is recorded in a list and printed.
using System.Collections.Generic;
using UnityEngine;

public static class AdNetworks
{
	/// <summary>Every request received, as "network:request".</summary>
	public static readonly List<string> requests = new List<string>();

	public static void Request(string network, string request)
	{
		requests.Add(network + ":" + request);
		Debug.Log("[ads] " + network + ":" + request);
	}
}

public static class AchievementService
{
	/// <summary>Every achievement id reported.</summary>
	public static readonly List<string> unlocked = new List<string>();

	public static void Report(string id)
	{
		unlocked.Add(id);
		Debug.Log("[achievements] " + id);
	}
}
