/// <summary>
/// Holds the string IDs that UIManager passes to Social.ReportScore for the normal and color mode
/// leaderboards, and to PlayGameScript.UnlockAchievement for eight score thresholds from 200 to
/// 2100; each constant's name gives its threshold.
/// </summary>
public static class GPGSIds {
	public const string achievement_score_700 = "YOUR_ACHIEVEMENT_SCORE_700_ID";
	public const string leaderboard_normal_mode_high_scores = "YOUR_LEADERBOARD_NORMAL_MODE_ID";
	public const string achievement_score_1800 = "YOUR_ACHIEVEMENT_SCORE_1800_ID";
	public const string achievement_score_1500 = "YOUR_ACHIEVEMENT_SCORE_1500_ID";
	public const string achievement_score_1200 = "YOUR_ACHIEVEMENT_SCORE_1200_ID";
	public const string achievement_score_2100 = "YOUR_ACHIEVEMENT_SCORE_2100_ID";
	public const string achievement_score_1000 = "YOUR_ACHIEVEMENT_SCORE_1000_ID";
	public const string achievement_score_500 = "YOUR_ACHIEVEMENT_SCORE_500_ID";
	public const string leaderboard_color_mode_high_scores = "YOUR_LEADERBOARD_COLOR_MODE_ID";
	public const string achievement_score_200 = "YOUR_ACHIEVEMENT_SCORE_200_ID";
}
