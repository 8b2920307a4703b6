/*
 * Animates the game-over panel. Each frame it hides drawingDot and raises imBG's alpha by 0.1
 * until it reaches full white. While the NumberPlay pref is below 5, it also plays the game-over
 * sound once and slides tx_timeOut left and ButtonPN right by 0.1 per frame. When another step
 * would take tx_timeOut's x to 0 or below, it places both at x 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOverController : MonoBehaviour
{
    public GameObject tx_timeOut, ButtonPN, drawingDot, pn_rate;

    public UnityEngine.UI.Image imBG;
    bool soundPlay;

    void Start()
    {
        soundPlay = true;
    }

    void Update()
    {
        drawingDot.SetActive(false);
        if (imBG.color.a +0.1f < 1)
            imBG.color = new Color(1, 1, 1, imBG.color.a + 0.1f);
        else
            imBG.color = new Color(1, 1, 1, 1);

        if (PlayerPrefs.GetInt("NumberPlay") >= 5)
        {
         
        }
        else
        {
            // audioGameOver also increments NumberPlay, so the soundPlay flag keeps each game over
            // to a single count.
            if (SoundController.SoundInstance != null && soundPlay)
            {
                SoundController.SoundInstance.audioGameOver();
                soundPlay = false;
            }

            if (tx_timeOut.transform.position.x - 0.1f > 0)
            {
                tx_timeOut.transform.position = new Vector3(tx_timeOut.transform.position.x - 0.1f, tx_timeOut.transform.position.y, tx_timeOut.transform.position.z);
                ButtonPN.transform.position = new Vector3(ButtonPN.transform.position.x + 0.1f, ButtonPN.transform.position.y, ButtonPN.transform.position.z);
            }
            else
            {
                tx_timeOut.transform.position = new Vector3(0, tx_timeOut.transform.position.y, tx_timeOut.transform.position.z);
                ButtonPN.transform.position = new Vector3(0, ButtonPN.transform.position.y, ButtonPN.transform.position.z);
            }
        }    
    }
}
