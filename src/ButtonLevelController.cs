/*
 * Builds the level-select screen. Awake seeds PlayerPrefs on first launch, skins the back, page
 * buttons and background for the current GameController.mode, then creates one button per
 * LevelList entry from the stored unlock and star keys (Level{n}_{mode}, Star{n}_{mode}). Buttons
 * go into five containers of twenty levels each, on a panel that pages horizontally. The page
 * buttons change tabLevel and raise a slide flag, and Update then moves the panel a step each
 * frame until the slide ends.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ButtonLevelController : MonoBehaviour
{
    [System.Serializable]
    public class Level
    {
        public string levelText;
        public int Unlocked;
        public bool IsInteractable;
        public Button.ButtonClickedEvent OnClickEnvenrt;
        public int star;
    }



    public Button btBack;
    public Button BtNext_lv;
    public Button BtBack_lv;
    public List<Sprite> back;
    public List<Sprite> back_lv;
    public List<Sprite> Next_lv;
    public GameObject Levelbutton;
    public Transform spacer1, spacer2, spacer3, spacer4, spacer5;
    public List<Level> LevelList;
    public List<oneButton> ListbuttonLevel;
    public List<GameObject> Listnewbutton;
    /// <summary>
    /// Running 1-based level number that initListButton increments per entry and never resets, so
    /// it keeps counting across calls.
    /// </summary>
    private int demLevel = 1;

    /// <summary>
    /// Current page, kept between 1 and 3 by the page buttons; it also sets the panel's starting
    /// offset in initListButton.
    /// </summary>
    public int tabLevel = 1;

    public Image bG;
    public Sprite bg1, bg2, bg3;

    public Text tx_tab;


    void Awake()
    {
        isStartForFirstTime();
        // Sprite lists are indexed by mode minus one, so modes 1 to 3 pick entries 0 to 2.
        btBack.image.sprite = back[GameController.mode - 1];
        BtNext_lv.image.sprite = Next_lv[GameController.mode - 1];
        BtBack_lv.image.sprite = back_lv[GameController.mode - 1];
        initListButton();
        if(GameController.mode == 2)
        {
            bG.sprite = bg2;
        }
        else if(GameController.mode == 1)
        {
            bG.sprite = bg1;
        }
        else
        {
            bG.sprite = bg3;
        }
        tx_tab.text = string.Empty + tabLevel + " / 3";
    }

    /// <summary>
    /// Repeats Awake's setup without the first-launch seeding.
    /// </summary>
    public void initButtonLevel()
    {
        btBack.image.sprite = back[GameController.mode - 1];
        BtNext_lv.image.sprite = Next_lv[GameController.mode - 1];
        BtBack_lv.image.sprite = back_lv[GameController.mode - 1];
        initListButton();
        if (GameController.mode == 2)
        {
            bG.sprite = bg2;
        }
        else if (GameController.mode == 1)
        {
            bG.sprite = bg1;
        }
        else
        {
            bG.sprite = bg3;
        }
        tx_tab.text = string.Empty + tabLevel + " / 3";
    }

    public void initListButton()
    {
        foreach (Level level in LevelList)
        {
            
            GameObject temporaryBtn = Instantiate(Levelbutton);
            level.levelText = string.Empty + demLevel;
            oneButton itemButton = temporaryBtn.GetComponent<oneButton>();
            itemButton.tx.text = level.levelText;
            
            // A stored 1 unlocks the level and loads its stars; otherwise the entry keeps whatever
            // Unlocked, IsInteractable and star values it already had.
            if (PlayerPrefs.GetInt("Level" + itemButton.tx.text + "_" + GameController.mode) == 1)
            {
                level.Unlocked = 1;
                level.IsInteractable = true;
                level.star = PlayerPrefs.GetInt("Star" + itemButton.tx.text + "_" + GameController.mode);
            }
            itemButton.unlock = level.Unlocked;
            itemButton.GetComponent<Button>().interactable = level.IsInteractable;
            itemButton.Star = level.star;
            itemButton.initButton();
            // Twenty levels per container: level 45 fails the first two tests and lands in
            // spacer3, and anything above 80 goes to spacer5.
            if (demLevel <= 20)
            {

                temporaryBtn.transform.SetParent(spacer1);
            }
            else if (demLevel <= 40)
            {
                temporaryBtn.transform.SetParent(spacer2);
            }
            else if (demLevel <= 60)
            {
                temporaryBtn.transform.SetParent(spacer3);
            }
            else if (demLevel <= 80)
            {
                temporaryBtn.transform.SetParent(spacer4);
            }
            else
            {
                temporaryBtn.transform.SetParent(spacer5);
            }
            
            // SetParent keeps the world transform by default, which can alter local scale under a
            // scaled canvas, so the scale is reset to 1.
            temporaryBtn.transform.localScale = new Vector3(1f, 1f, 1f);
            demLevel++;
        }
        // Shifts the panel 5.3 units left per page past the first; tabLevel 3 moves it 10.6 left.
        panelButtonController.transform.position = new Vector3(panelButtonController.transform.position.x - (5.3f * (tabLevel - 1)), panelButtonController.transform.position.y, panelButtonController.transform.position.z);
    }

    private void isStartForFirstTime()
    {
        // The marker key written at the end stops later launches from wiping progress. Levels 1 to
        // 100 of modes 1 to 3 start locked with 0 stars, and only level 1 of mode 1 is unlocked.
        if (!PlayerPrefs.HasKey("isStartForFirstTime"))
        {
            PlayerPrefs.SetInt("mode1", 1);
            PlayerPrefs.SetInt("mode2", 0);
            PlayerPrefs.SetInt("mode3", 0);
            for (int i = 1; i <= 3; i++)
            {
                for (int j = 1; j <= 100; j++)
                {
                    PlayerPrefs.SetInt("Level" + j + "_" + i, 0);
                    PlayerPrefs.SetInt("Star" + j + "_" + i, 0);
                }
            }
            PlayerPrefs.SetInt("Level1_1", 1);
            PlayerPrefs.SetInt("isStartForFirstTime", 0);
        }
    }

    private void SaveLevel()
    {

        // Writes nothing if level 1 of the current mode already has a key, which
        // isStartForFirstTime creates for modes 1 to 3.
        if (PlayerPrefs.HasKey("Level" + 1 + "_" + GameController.mode))
        {
            return;
        }
        GameObject[] tempBtns = GameObject.FindGameObjectsWithTag("ButtonLevel");
        for (int i = 0; i < tempBtns.Length; i++)
        {
            oneButton tempBtn = tempBtns[i].GetComponent<oneButton>();
            PlayerPrefs.SetInt("Level" + tempBtn.tx.text + "_" + GameController.mode, tempBtn.unlock);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey("escape"))
        {
            Application.Quit();
        }
        if (MovingPanelLeft == true)
        {
            // s moves 0.4 per frame; once the next step would pass -5.6, s is pinned and the flag
            // cleared without another move, so the panel rests at the last applied step, about 5.6
            // left of x after 14 frames.
            if (s - 0.4f > -5.600001f)
            {
                s = s - 0.4f;
                MovingPanelButton();
            }
            else { s = -5.600001f; MovingPanelLeft = false; }
        }
        if (MovingPanelRight == true)
        {
            if (s + 0.4f < 5.600001f)
            {
                s = s + 0.4f;
                MovingPanelButton();
            }
            else { s = 5.600001f; MovingPanelRight = false; }
        }
    }

    public void onButtonBack()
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
    public void onButtonNextLevel()
    {
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            if (SoundController.SoundInstance != null)
            {
                SoundController.SoundInstance.audioButton();
            }
        }
        if(tabLevel < 3)
        {
            // Ignoring presses during a slide keeps x from being captured at a half-moved
            // position; the next page slides the panel left.
            if(!MovingPanelRight && !MovingPanelLeft)
            {
                MovingPanelLeft = true;
                s = 0;
                x = panelButtonController.transform.position.x;
                tabLevel++;
                tx_tab.text = string.Empty + tabLevel + " / 3";
            }
        }
    }

    public void onButtonBackLevel()
    {
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            if (SoundController.SoundInstance != null)
            {
                SoundController.SoundInstance.audioButton();
            }
        }
        if (tabLevel > 1)
        {
            if (!MovingPanelLeft && !MovingPanelRight)
            {
                s = 0;
                MovingPanelRight = true;
                x = panelButtonController.transform.position.x;
                tabLevel--;
                tx_tab.text = string.Empty + tabLevel + " / 3";
            }
        }
    }

    public void MovingPanelButton()
    {
        // Places the panel at the base x plus the offset s, keeping y and z.
        panelButtonController.transform.position = new Vector3(s + x, panelButtonController.transform.position.y, panelButtonController.transform.position.z);
    }

    /// <summary>
    /// s is the slide offset and x the panel's x when the slide began.
    /// </summary>
    public float s, x, y;
    public GameObject panelButtonController;
    public bool MovingPanelLeft, MovingPanelRight;
}
