/// <summary>
/// Holds compile-time string constants for five achievements and one high-score leaderboard, so
/// other code can share one spelling of each identifier.
/// </summary>
public static class gameIds
{

    public const string achievement_you_go_girl = "ACHIEVEMENT_YOU_GO_GIRL_ID";

    public const string achievement_wow = "ACHIEVEMENT_WOW_ID";
    public const string achievement_pro = "ACHIEVEMENT_PRO_ID";
    public const string achievement_nice = "ACHIEVEMENT_NICE_ID";
    public const string achievement_loyal = "ACHIEVEMENT_LOYAL_ID";


    public const string leaderboard_highscore = "LEADERBOARD_HIGHSCORE_ID";


}
