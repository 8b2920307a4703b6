/*
 * Moves a ship that first acts as the level's countdown bar and then collects star pickups for the
 * win score. While speed is negative, set in Start, the ship's x runs from -4 to 2 as myTime goes
 * from 0 to TimeMax, and passing TimeMax sets GameController.gameOver. PanelController sets speed
 * to 0.04 on the win screen, which starts the run branch: the ship advances, and touching dotStar1
 * to dotStar3 raises StarScore. updateStar stores the best star count per level and mode and adds
 * only the improvement to the StarNumber wallet.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ShipController : MonoBehaviour
{
    public SpriteRenderer r1, r2, r3;
    public Sprite sp1, sp2, sp3;
    public float speed;
    public bool stop;
    public ScoreController Score;
    public Text tx_star;
    public int StarScore, starNumber;

    public float TimeMax;
    public float myTime;
    public float timeP;
    public Text textTime;
    public TimeController timePlay;
    public GameObject pn_gameOver;
    public GameController game;
    public int StarBonus;

    float x;

    public bool canMove;

    public GameObject paty;

    public bool checkUpdateStar;

    void Start()
    {
        checkUpdateStar = false;
        tx_star.text = "" + Score.getStarNumber();
        speed = -1f;
        stop = true;
        StarScore = 0;
        TimeMax = game.TimePlay;
        myTime = 0;
        timeP = 0.02f;
        x = transform.position.x;
        starNumber = 0;
        canMove = true;
        // Rates the time on timePlay when Start runs. In mode 1 the cut-offs are fixed: above 25.5
        // gives 0 stars, above 19 gives 1, above 16.3 gives 2, otherwise 3. In mode 2 they scale
        // with TimeMax; with TimeMax 60, 60 or more gives 0, above 50 gives 1, above 40 gives 2,
        // otherwise 3. Other modes keep 0.
        if (GameController.mode == 1)
        {
            if (timePlay.timePlay > 25.5f)
                starNumber = 0;
            else if (timePlay.timePlay > 19f)
            {
                starNumber = 1;
            }
            else if (timePlay.timePlay > 16.3f)
            {
                starNumber = 2;
            }
            else
            {
                starNumber = 3;
            }
        }
        else if (GameController.mode == 2)
        {
            if (timePlay.timePlay >= TimeMax)
                starNumber = 0;
            else if (timePlay.timePlay > 5 * TimeMax / 6)
            {
                starNumber = 1;
            }
            else if (timePlay.timePlay > 4 * TimeMax / 6)
            {
                starNumber = 2;
            }
            else
            {
                starNumber = 3;
            }
        }
        StarBonus = 0;
    }

    void Update()
    {
        

        if (speed < 0)
        {
            if (!game.win)
            {

                if (myTime > TimeMax)
                {
                    myTime = TimeMax;
                    GameController.gameOver = true;
                    paty.active = false;
                    game.win = false;
                    game.pn_win.active = false;
                }

                // Shows the remaining time as whole seconds and hundredths. With TimeMax 30 and
                // myTime 12.345, the difference 1765.5 is cast to 1765, which displays "17:65".
                textTime.text = "" + ((int)(TimeMax * 100 - myTime * 100) / 100) + ":" + ((int)(TimeMax * 100 - myTime * 100) % 100);
                transform.position = new Vector3(-4 + 6 * myTime / (TimeMax), transform.position.y, transform.position.z);
                myTime += Time.deltaTime;

                if (timeP == 0 && !game.win)
                {
                    transform.position = new Vector3(transform.position.x + speed, transform.position.y, 0);
                    textTime.text = "";
                    paty.active = false;
                }
            }
        }
        else if (canMove == true)
        {
            
            float t = 1f;
            // Adds the previous frame's timeP before resetting it to 0.03, so the first run frame
            // uses the 0.02 set in Start.
            myTime += timeP;
            timeP = 0.03f;
            // In mode 1, the run stops once timePlay reaches 40, rising 0.2 per frame. The
            // collected StarScore then replaces the time-based rating and is saved. In mode 2 the
            // ship stops once it has collected as many stars as the rating from Start.
            if (timePlay.timePlay >= 40 && GameController.mode == 1)
            {
                t = 0;
                timeP = 0;
                paty.active = false;
                if (StarScore != starNumber)
                {
                    starNumber = StarScore;
                    updateStar();
                }

            }
            else if (GameController.mode == 2 && StarScore >= starNumber)
            {
                t = 0;
                timeP = 0;
            }
            transform.position = new Vector3((transform.position.x + timeP * 2), transform.position.y, -3f);

            if (GameController.mode == 1)
            {
                timePlay.timePlay += 0.2f;
            }

            else
                timePlay.timePlay += 0.05f;
        }
    }

    public void updateStar()
    {
        // Acts once per ShipController and only after a win. If starNumber beats the stored
        // record, the difference becomes StarBonus; for example, a stored 1 and a new 3 add 2 to
        // the wallet. Otherwise StarBonus stays 0 and the wallet is unchanged.
        if (game.win == true && checkUpdateStar == false)
        {
            if (starNumber > PlayerPrefs.GetInt("Star" + GameController.level + "_" + GameController.mode))
            {
                StarBonus = starNumber - PlayerPrefs.GetInt("Star" + GameController.level + "_" + GameController.mode);
                PlayerPrefs.SetInt("Star" + GameController.level + "_" + GameController.mode, starNumber);
            }
            Score.SetStartNumber(StarBonus + Score.getStarNumber());
            checkUpdateStar = true;
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Pickups are matched by object name. Each lights its own renderer and adds 1 to
        // StarScore. tx_star here shows this run's count, not the wallet.
        if (col.gameObject.name == "dotStar1")
        {
            r1.sprite = sp1;
            StarScore++;
            tx_star.text = "" + StarScore;
            if (PlayerPrefs.GetInt("sound") == 0)
                if (SoundController.SoundInstance != null)
                {
                    SoundController.SoundInstance.audioSoundPlay();
                }
        }
        if (col.gameObject.name == "dotStar2")
        {
            r2.sprite = sp2;
            StarScore++;
            tx_star.text = "" + StarScore;
            if (PlayerPrefs.GetInt("sound") == 0)
                if (SoundController.SoundInstance != null)
                {
                    SoundController.SoundInstance.audioSoundPlay();
                }
        }
        if (col.gameObject.name == "dotStar3")
        {
            r3.sprite = sp3;
            StarScore++;
            tx_star.text = "" + StarScore;
            if (PlayerPrefs.GetInt("sound") == 0)
                if (SoundController.SoundInstance != null)
                {
                    SoundController.SoundInstance.audioSoundPlay();
                }
        }
    }
    public void onButtonMenu()
    {
        AdsManager.Instance.CheckAds();

        // Each button saves the score through updateStar before leaving. Its checkUpdateStar guard
        // means pressing several buttons adds the bonus only once.
        updateStar();
        if (PlayerPrefs.GetInt("sound") == 0)
            if (SoundController.SoundInstance != null)
            {
                SoundController.SoundInstance.audioButton();
            }
        tx_star.text = "" + Score.getStarNumber();
        SceneManager.LoadScene("Start");
    }

    public void OnNextLevel()
    {

        AdsManager.Instance.CheckAds();

        updateStar();
        if (PlayerPrefs.GetInt("sound") == 0)
            if (SoundController.SoundInstance != null)
            {
                SoundController.SoundInstance.audioButton();
            }
        // Below level 50 in modes 1 and 2, the static level is incremented and mainPlay is
        // reloaded. Level 50, or any other mode, returns to the Start scene.
        if (GameController.mode == 1 && GameController.level < 50)
        {
            
            GameController.level++;
            SceneManager.LoadScene("mainPlay");
            int checkStar = Score.getStarNumber();    
        }
        else if (GameController.mode == 2 && GameController.level < 50)
        {
            
            GameController.level++;
            SceneManager.LoadScene("mainPlay");
            int checkStar = Score.getStarNumber();    
        }
        else
        {
            
            SceneManager.LoadScene("Start");
            int checkStar = Score.getStarNumber();    
        }
    }

    public void onbuttonShare()
    {
        updateStar();
        if (PlayerPrefs.GetInt("sound") == 0)
            if (SoundController.SoundInstance != null)
            {
                SoundController.SoundInstance.audioButton();
            }
    }

    public void OnButtonPlayAgain()
    {
        AdsManager.Instance.CheckAds();
        updateStar();
        
    }
}
