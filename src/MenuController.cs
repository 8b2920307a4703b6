using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Start screen. Mode 1 is always open, modes 2 and 3 once play has set mode2 / mode3 to 1;
/// choosing a mode opens its level 1 and shows the level select. The sound button switches the
/// saved sound value between 0 (on) and 1 (off).
/// </summary>
public class MenuController : MonoBehaviour
{
    public Button btMode2, btMode3, btSound;
    public Sprite soundOn, soundOff;
    public GameObject pn_start, pn_level;

    void Start()
    {
        btMode2.interactable = PlayerPrefs.GetInt("mode2") == 1;
        btMode3.interactable = PlayerPrefs.GetInt("mode3") == 1;
        btSound.image.sprite = PlayerPrefs.GetInt("sound") == 0 ? soundOn : soundOff;
    }

    public void onButtonMode(int mode)
    {
        if (PlayerPrefs.GetInt("sound") == 0 && SoundController.SoundInstance != null)
        {
            SoundController.SoundInstance.audioButton();
        }
        GameController.mode = mode;
        PlayerPrefs.SetInt("Level1_" + mode, 1);
        pn_start.SetActive(false);
        // The level select builds its buttons for GameController.mode when it first shows.
        pn_level.SetActive(true);
    }

    public void onButtonSound()
    {
        PlayerPrefs.SetInt("sound", PlayerPrefs.GetInt("sound") == 0 ? 1 : 0);
        btSound.image.sprite = PlayerPrefs.GetInt("sound") == 0 ? soundOn : soundOff;
        if (PlayerPrefs.GetInt("sound") == 0 && SoundController.SoundInstance != null)
        {
            SoundController.SoundInstance.audioButton();
        }
    }
}
