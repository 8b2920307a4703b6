/*
 * Runs one puzzle level. It places pooled dot and line objects from the ToaDoController layout
 * and, each frame, checks whether every active line's check value has dropped to zero or below. On
 * a win it unlocks the next level in PlayerPrefs, plays the win effects, and then either shows the
 * rate panel or fades the board out. Static level and mode survive scene loads and are read by
 * other scripts. ShipController sets the static gameOver flag, and hintOver clears a running hint.
 * Hints spend stars from the StarNumber pref, rebuild the board through init, and mark solution
 * dots taken from toaDo.ListDapAn.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameController : MonoBehaviour
{
    public ToaDoController toaDo;
    public dotController dot;
    public lineController line;
    public GameObject pn_win;
    public GameObject pn_time;
    public GameObject dotDraw;
    public GameObject panelNote;
    public GameObject pn_rate;
    public GameObject pn_gameOver;
    public bool win;
    /// <summary>
    /// Static, so they persist when ShipController.OnNextLevel increments level and reloads the
    /// scene. Mode 2 shows pn_time and takes TimePlay from the layout, and modes other than 1 and 2
    /// get bg3.
    /// </summary>
    public static int level = 1, mode= 1;
    public List<dotController> listDot = new List<dotController>();
    public List<lineController> listLine = new List<lineController>();
    public bool openLevelNext;
    public static bool gameOver;
    public static bool hintOver;
    public TimeController timePlay;
    public static int CheckHint;
    public static int checkOneHint;
    public UnityEngine.UI.Text tx_star;
    public float TimePlay;
    public UnityEngine.UI.Image bG;
    public Sprite bg1,bg2,bg3;

    /// <summary>
    /// Counts frames since the win was first seen. The win sound plays only while it is 0, and the
    /// board fade starts once it reaches 70.
    /// </summary>
    int delayWin;
    public particleManager particleMn;

    public int timeToRate = 7;
    public int hintMinus = 20;

   void Start()
    {
        delayWin = 0;
        openLevelNext = false;
        // -1 means no hint is being shown. Update only marks a hint dot while this is a valid
        // index into toaDo.ListDapAn.
        CheckHint = -1;
        dotController.First = true;
        init();
        win = false;
        gameOver = false;
        timePlay.gameObject.active = true;
        if (mode == 2)
        {
            bG.sprite = bg2;
            pn_time.active = true;
        }
        else
        {
            pn_time.active = false;
            if (mode == 1)
                bG.sprite = bg1;
            else
                bG.sprite = bg3;
        }
        hintOver = false;
    }

    /// <summary>
    /// The first call fills the pool with 51 dots and 51 lines; later calls (the hints) reuse it.
    /// Only the first NumberDot and NumberLine entries are placed and used.
    /// </summary>
    public void init()
    {
        for (int i = listDot.Count; i <= 50; i++)
        {
            listDot.Add((dotController)Instantiate(dot));
            // stt is the dot's index in listDot, the same index that toaDo.ListStartDot,
            // ListEndDot and ListDapAn use to refer to dots.
            listDot[i].stt = i;
        }
            
        for (int i = listLine.Count; i <= 50; i++)
            listLine.Add((lineController)Instantiate(line));
        for(int i=0; i< listDot.Count; i++)
        {
            if(i<toaDo.NumberDot)
            {
                listDot[i].gameObject.SetActive(true);
                listDot[i].gameObject.transform.position = toaDo.ListToaDo[i];
            }
            else
            {
                listDot[i].gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < listLine.Count; i++)
        {
            if (i < toaDo.NumberLine)
            {
                listLine[i].gameObject.SetActive(true);
                // Wires each line to its two end dots by pool index and gives it its starting
                // check value from ListCheck. Update treats the level as won once every active
                // line's check is 0 or less.
                listLine[i].initDote(listDot[toaDo.ListStartDot[i]], listDot[toaDo.ListEndDot[i]], toaDo.ListCheck[i],toaDo.ListChieuLine[i]);
            }
            else
            {
                listLine[i].gameObject.SetActive(false);
            }
        }
        if(mode==2)
        {
            // ShipController uses TimePlay as its time limit (TimeMax).
            TimePlay = toaDo.Timeplay;
            pn_time.active = true;
        }    
        
           
    }


    void Update()
    {
        if(Input.GetKey("escape"))
        {
            Application.Quit();
        }    
        // Win is assumed and then cleared by any active line whose check is still positive. With
        // NumberLine 0, the level counts as won on the first frame.
        win = true;
        for (int i=0; i< toaDo.NumberLine; i++)
        {
            if(listLine[i].check>0)
            {
                win = false;
            }
        }

        if(win)
        {
            // SoundController.audioWin also increments NumberPlay, so the delayWin guard makes
            // each win count once. openLevel is called every win frame but only acts once, because
            // of openLevelNext.
            if (delayWin == 0)
                if (SoundController.SoundInstance != null)
                    SoundController.SoundInstance.audioWin();
            particleMn.WinParticle();
            delayWin++;

            openLevel();

            if (delayWin >= 70)
            {

                // Once NumberPlay reaches timeToRate (7 by default), the rate prompt shows instead
                // of the fade while the game has not been rated; once rated, the fade always runs.
                if (PlayerPrefs.GetInt("NumberPlay") >= timeToRate && PlayerPrefs.GetInt("Rated") == 0)
                {
                    pn_rate.active = true;
                }
                else
                {
                    // Each frame lowers every active dot's alpha by 0.05. From full opacity the
                    // alpha reaches 0.7 after about six frames, which shows pn_win. A dot is
                    // hidden once another step would take its alpha to 0 or below.
                    for (int i = 0; i < toaDo.NumberDot; i++)
                    {
                        if (listDot[i].sp.color.a - 0.05f > 0)
                        {
                            listDot[i].sp.color = new Color(listDot[i].sp.color.r, listDot[i].sp.color.g, listDot[i].sp.color.b, listDot[i].sp.color.a - 0.05f);

                            if (listDot[i].sp.color.a <= 0.7f)
                            {

                                pn_win.active = true;

                            }
                        }
                        else
                        {
                            listDot[i].gameObject.active = false;
                        }
                    }

                    // Lines are hidden on the first fade frame rather than faded.
                    for (int i = 0; i < toaDo.NumberLine; i++)
                    {
                        listLine[i].gameObject.active = false;
                    }
                }    
               
            }
        }

        // Re-marks the current solution dot every frame while a hint is active. The bound check
        // stops CheckHint from indexing past the solution list.
        if(CheckHint!=-1 && CheckHint<toaDo.ListDapAn.Count)
        {
            listDot[toaDo.ListDapAn[CheckHint]].doiMau();
        }

        if(gameOver)
        {
            pn_gameOver.active = true;
        }

        if(hintOver)
        {
            // Ends the hint once: it clears CheckHint, restores every active dot with DoiMau2, and
            // resets the flag so this block does not repeat.
            CheckHint = -1;
            for (int i = 0; i < toaDo.NumberDot; i++)
                listDot[i].DoiMau2();
            hintOver = false;
        }

    }



    /// <summary>
    /// Rating zeroes NumberPlay and sets Rated to 1, so the rate-prompt condition in Update never
    /// passes again and the fade always runs.
    /// </summary>
    public void onButtonRate()
    {
        DataSetting.instance.RateGame();
        if (PlayerPrefs.GetInt("sound") == 0)
            if (SoundController.SoundInstance != null)
            {
                SoundController.SoundInstance.audioButton();
            }
        PlayerPrefs.SetInt("NumberPlay", 0);
        PlayerPrefs.SetInt("Rated", 1);
        pn_rate.active = false;

    }

    public void onButtonLater()
    {
        if (PlayerPrefs.GetInt("sound") == 0)
            if (SoundController.SoundInstance != null)
            {
                SoundController.SoundInstance.audioButton();
            }
        // Later only zeroes NumberPlay, so the prompt comes back after another timeToRate counted
        // plays.
        PlayerPrefs.SetInt("NumberPlay", 0);
        pn_rate.active = false;
    }

    public void openLevel()
    {
        // Runs once per level. Finishing level 30 in mode 1 sets mode2, and finishing level 50 in
        // mode 2 sets mode3. For modes 1 to 3 at level 50 or below, it writes
        // Level{level+1}_{mode}, so level 12 in mode 1 writes Level13_1. It also stops the timer
        // and increments NumberLevelPass.
        if (openLevelNext == false)
        {
            if (level == 30 && mode == 1)
            {
                if (PlayerPrefs.GetInt("mode2") == 0)
                {
                    PlayerPrefs.SetInt("mode2", 1);
                }

            }
            else if (level == 50 && mode == 2)
            {
                if (PlayerPrefs.GetInt("mode3") == 0)
                {
                    PlayerPrefs.SetInt("mode3", 1);
                }
            }

            CheckHint = -1;

            timePlay.stop = true;

            if (mode == 1 && level <= 50)
            {
                PlayerPrefs.SetInt("Level" + (level + 1) + "_" + mode, 1);
            }
            else if ((mode == 2 || mode == 3) && level <= 50)
            {
                PlayerPrefs.SetInt("Level" + (level + 1) + "_" + mode, 1);
            }

            PlayerPrefs.SetInt("NumberLevelPass", PlayerPrefs.GetInt("NumberLevelPass") + 1);
            openLevelNext = true;
        }
    }

    /// <summary>
    /// Returns the index of the first active line for which checkLine(d1, d2) is true, or -1 if
    /// there is none.
    /// </summary>
    public int checkListLine(int d1, int d2)
    {
        for(int i=0; i<toaDo.NumberLine; i++)
        {
            if (listLine[i].checkLine(d1, d2))
                return i;
        }
        return -1;
    }

    public void OnbuttonHint()
    {
        // Clears old hint marks before checking the cost. A full hint needs at least hintMinus
        // stars (20 by default) and no pending hintOver.
        for (int i = 0; i < toaDo.NumberDot; i++)
            listDot[i].DoiMau2();
        if (PlayerPrefs.GetInt("StarNumber") >= hintMinus && !hintOver)
        {
            if (PlayerPrefs.GetInt("sound") == 0)
                if (SoundController.SoundInstance != null)
                {
                    SoundController.SoundInstance.audioButtonHint();
                }
            // Sets CheckHint to 0 so that Update marks ListDapAn[0] from the next frame on. init
            // then puts every dot and line back to the layout, and dotController.First is reset
            // before toaDo.Euler runs.
            CheckHint = 0;
            init();
            dotDraw.active = false;
            dotController.First = true;
            PlayerPrefs.SetInt("StarNumber", PlayerPrefs.GetInt("StarNumber") - hintMinus);
            tx_star.text = "" + PlayerPrefs.GetInt("StarNumber");
            toaDo.Euler();
        }
        else
        {
            if (PlayerPrefs.GetInt("sound") == 0)
                if (SoundController.SoundInstance != null)
                {
                    SoundController.SoundInstance.audioHintOver();
                }
            // With too few stars, the hint-over sound plays and panelNote opens; OnButtonNote
            // closes it.
            panelNote.active = true;
        }

    }

    public void OnButtonOneHint()
    {
        for (int i = 0; i < toaDo.NumberDot; i++)
            listDot[i].DoiMau2();
        // Costs a fixed 3 stars. It leaves CheckHint unchanged, so ListDapAn[0] is marked once
        // here, after toaDo.Euler, instead of every frame by Update.
        if (PlayerPrefs.GetInt("StarNumber") >= 3)
        {
            if (PlayerPrefs.GetInt("sound") == 0)
                if (SoundController.SoundInstance != null)
                {
                    SoundController.SoundInstance.audioButtonHint();
                }
            init();
            toaDo.Euler();
            dotDraw.active = false;
            dotController.First = true;
            listDot[toaDo.ListDapAn[0]].doiMau();
            PlayerPrefs.SetInt("StarNumber", PlayerPrefs.GetInt("StarNumber") - 3);
            tx_star.text = "" + PlayerPrefs.GetInt("StarNumber");
        }
        else
        {
            if (PlayerPrefs.GetInt("sound") == 0)
                if (SoundController.SoundInstance != null)
                {
                    SoundController.SoundInstance.audioHintOver();
                }
            panelNote.active = true;
        }


    }

    public void OnButtonNote()
    {
        panelNote.active = false;
    }

}
