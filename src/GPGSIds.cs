/*
 * Holds two public string constants that name the level-ranking and star-ranking leaderboards.
 */
using GooglePlayGames;
using UnityEngine;
using System.Xml.Serialization;

public static class GPGSIds
{
    public const string leaderboard_touching_drawing_level_ranking = "LEADERBOARD_LEVEL_RANKING_ID";
    public const string leaderboard_touching_drawing_star_ranking = "LEADERBOARD_STAR_RANKING_ID";   
}
