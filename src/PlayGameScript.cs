using UnityEngine;

public class PlayGameScript : MonoBehaviour {

	// Unlocks an achievement on Google Play Games.
	public static void UnlockAchievement (string id) {
		Social.ReportProgress (id, 100, success => {
		});
	}
}
