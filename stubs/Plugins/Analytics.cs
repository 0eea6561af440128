// Stand-in for the analytics SDK (GA.API.Design, GA.API.Business and the SDK's example high score):
// each event is recorded in a list and printed; nothing is sent anywhere.
using System.Collections.Generic;
using UnityEngine;

public static class GA
{
	/// <summary>Every event received, as "Design:name" or "Business:name:currency:amount".</summary>
	public static readonly List<string> events = new List<string>();

	static void Record(string e)
	{
		events.Add(e);
		Debug.Log("[analytics] " + e);
	}

	public static class API
	{
		public static class Design
		{
			public static void NewEvent(string eventName) { Record("Design:" + eventName); }
			public static void NewEvent(string eventName, Vector3 position) { Record("Design:" + eventName + ":" + position); }
		}

		public static class Business
		{
			public static void NewEvent(string eventName, string currency, int amount) { Record("Business:" + eventName + ":" + currency + ":" + amount); }
		}
	}
}

public static class GA_ExampleHighScore
{
	public static void GameOver(Vector3 position) { GA.API.Design.NewEvent("GameOver", position); }
}
