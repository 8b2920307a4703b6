/*
 * Wraps the PlayerPrefs star and progress counters. On the first launch, detected by the
 * isStarForFirstTime key being absent, Start sets NumberPlay, NumberLevelPass and StarNumber to 0.
 * getSumNumberStarLevel adds the per-level best stars stored under Star{level}_{mode}, for levels
 * 1 to 100 in modes 1 to 3. ShipController.updateStar writes those keys.
 */
using UnityEngine;

public class ScoreController : MonoBehaviour
{
    string StarNumber = "StarNumber";

    void Start()
    {
        isStartForFirstTime();
    }

    void Update()
    {
    }

    void isStartForFirstTime()
    {
        if (!PlayerPrefs.HasKey("isStarForFirstTime"))
        {
            PlayerPrefs.SetInt("NumberPlay", 0);
            PlayerPrefs.SetInt("NumberLevelPass", 0);
            PlayerPrefs.SetInt(StarNumber, 0);
            PlayerPrefs.SetInt("isStarForFirstTime", 0);
        }
    }

    public void SetStartNumber(int Star)
    {
        PlayerPrefs.SetInt(StarNumber, Star);
    }

    public int getStarNumber()
    {
        return PlayerPrefs.GetInt(StarNumber);
    }

    public int numberLevelPass()
    {
        return PlayerPrefs.GetInt("NumberLevelPass");
    }

    public int numberStarNow()
    {
        return PlayerPrefs.GetInt("StarNumber");
    }

    public int getSumNumberStarLevel()
    {
        int sum = 0;
        for (int j = 1; j <= 3; j++)
            for (int i = 1; i <= 100; i++)
            {
                sum += PlayerPrefs.GetInt("Star" + i + "_" + j);
            }
        return sum;
    }

}
