using UnityEngine;

/// <summary>
/// Settings of the play scene; RateGame opens the game's store page.
/// </summary>
public class DataSetting : MonoBehaviour
{
    public static DataSetting instance;
    public string storeUrl = "https://play.google.com/store/apps/details?id=APP_ID_PLACEHOLDER";

    void Awake()
    {
        instance = this;
    }

    public void RateGame()
    {
        Application.OpenURL(storeUrl);
    }
}
