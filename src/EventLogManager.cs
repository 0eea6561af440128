/*
 * Thin wrappers that send GameAnalytics design events and business events, the latter always
 * priced in USD.
 */
using UnityEngine;

public static class EventLogManager {

	public static void logGAEvents(string EventName) {

		GA.API.Design.NewEvent(EventName);
	}

	public static void logGABusinessEvents(string EventName, int amount)
	{
		GA.API.Business.NewEvent(EventName, "USD", amount);
	}
}
