/*
 * Sets up Google Play Games as the Social platform on Awake and exposes the last awakened instance
 * through the static Instance. A coroutine requests google.com and signs in only if that request
 * returns without error. After sign-in, and before the leaderboard UI opens, the passed-level
 * count and star total from ScoreController are reported to two leaderboards.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using UnityEngine.Events;

public class LeaderboardController : MonoBehaviour {

    public static LeaderboardController Instance
    {
        get
        {
            return instance;
        }
    }

    private static LeaderboardController instance;
    private const string LEADERBOARD_LEVEL_RANKING = GPGSIds.leaderboard_touching_drawing_level_ranking;
    private const string LEADERBOARD_STAR_RANKING = GPGSIds.leaderboard_touching_drawing_star_ranking;

    void Awake()
    {
        instance = this;
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();
        StartCoroutine(checkInternetConnection((isConnected) =>
        {
            if (isConnected)
                Connect();
        }));
    }
    
	void Start () {
        
	}
	
    IEnumerator checkInternetConnection(System.Action<bool> action)
    {
        WWW www = new WWW("http://google.com");
        yield return www;
        if(www.error != null)
        {
            action(false);
        }
        else
        {
            action(true);
        }
    }

    void Connect()
    {
        // Scores are submitted whether or not authentication succeeded.
        Social.localUser.Authenticate((bool success) =>
        {
            SubmitScoreClassic();
        });
    }

    public void showLeaderBoardsUI()
    {
        SubmitScoreClassic();
        Social.ShowLeaderboardUI(); 
    }

    public void SubmitScoreClassic()
    {
        int numberPassLv = 0;
        int numberAllStar = 0;
        // Needs a ScoreController in the scene; the results of both reports are ignored.
        numberPassLv = FindObjectOfType<ScoreController>().numberLevelPass();
        numberAllStar = FindObjectOfType<ScoreController>().getSumNumberStarLevel();
        Debug.Log("Level: " + numberPassLv);
        Debug.Log("Star: " + numberAllStar);
        Social.ReportScore(numberPassLv, LEADERBOARD_LEVEL_RANKING, (bool success) => {

        });
        Social.ReportScore(numberAllStar, LEADERBOARD_STAR_RANKING, (bool success) => {
            
        });
    }
}
