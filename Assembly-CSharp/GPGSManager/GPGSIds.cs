/*
 * Holds a single string constant naming a leaderboard identifier.
 */
namespace GPGSManager
{
    public static class GPGSIds
    {
        public const string leaderboard_star_rocket_7 = "LEADERBOARD_ID_PLACEHOLDER";
    }
}
