using UnityEngine;

/// <summary>
/// Reports unlocked achievements to the phone's achievements service.
/// </summary>
public static class AchievementController
{
	public static void UnlockAchievement(string achievementId)
	{
		AchievementService.Report(achievementId);
	}
}
