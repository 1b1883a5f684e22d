using UnityEngine;

/// <summary>
/// Signs the player in to the platform's game service and posts scores to its leaderboards.
/// </summary>
public class LeaderboardManager : MonoBehaviour
{
    /// <summary>
    /// Board 1 is the first id.
    /// </summary>
    public string[] leaderboardIDs;

    public void InitializeLeaderboardManager()
    {
        Social.localUser.Authenticate(success => Debug.Log("Leaderboard sign-in: " + success));
    }

    /// <summary>
    /// Nothing is posted until the player has signed in.
    /// </summary>
    public void PostLeaderBoardScore(int score, int board)
    {
        if (Social.localUser.authenticated)
        {
            Social.ReportScore(score, leaderboardIDs[board - 1], success => Debug.Log("Leaderboard post: " + success));
        }
    }
}
