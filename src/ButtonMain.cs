/*
 * Result-screen buttons: each plays a click when the stored sound setting is 0 and a
 * SoundController instance exists, then loads a scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonMain : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnButtonLevelNext()
    {
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            if (SoundController.SoundInstance != null)
            {
                SoundController.SoundInstance.audioButton();
            }
        }
        // Raising GameController.level before reloading mainPlay starts the next level, while
        // OnButtonPlayAgain reloads without changing it.
        GameController.level++;
        SceneManager.LoadScene("mainPlay");
    }

    public void OnButtonPlayAgain()
    {
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            if (SoundController.SoundInstance != null)
            {
                SoundController.SoundInstance.audioButton();
            }
        }
        SceneManager.LoadScene("mainPlay");
    }

    public void OnButtonHome()
    {
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            if (SoundController.SoundInstance != null)
            {
                SoundController.SoundInstance.audioButton();
            }
        }
        SceneManager.LoadScene("Start");
    }
}
