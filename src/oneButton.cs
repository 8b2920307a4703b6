/*
 * Sets up a level-select button's look from the current mode, its lock state and its star count.
 * When pressed, it starts the level by reading the level number from its label.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class oneButton : MonoBehaviour {

    public Text tx;
    public int Id;
    public int Star;
    public int unlock;
    public Image Star_im;

    public Sprite star1;
    public Sprite star2;
    public Sprite star3;

    public Sprite mode1;
    public Sprite mode2;
    public Sprite mode3;

    public Button btThis;

    public GameObject PanelStart;
    public GameObject PanelLock;

	// Use this for initialization
	void Start () {
        initButton();
    }

    public void initButton()
    {
        if (GameController.mode == 1)
        {
            btThis.image.sprite = mode1;
            tx.color = Color.white;
        }
        else if (GameController.mode == 2)
        {
            btThis.image.sprite = mode2;
        }
        else if (GameController.mode == 3)
        {
            btThis.image.sprite = mode3;
        }
        // A locked button clears its label and shows the lock panel; stars are shown only for
        // unlocked buttons with 1 to 3 stars.
        if (unlock == 0)
        {
            tx.text = string.Empty;
            PanelLock.active = true;
        }
        else if (Star > 0)
        {
            PanelStart.active = true;
            if (Star == 1)
            {
                Star_im.sprite = star1;
            }
            else if (Star == 2)
            {
                Star_im.sprite = star2;
            }
            else if (Star == 3)
            {
                Star_im.sprite = star3;
            }
        }
    }
	// Update is called once per frame
	void Update () {
	
	}
    public void onButtonThis()
    {
        if (PlayerPrefs.GetInt("sound") == 0 && SoundController.SoundInstance != null)
        {
            SoundController.SoundInstance.audioButton();
        }
        // The label must hold the level number; int.Parse throws on the empty label that a locked
        // button gets.
        GameController.level = int.Parse(tx.text);
        SceneManager.LoadScene("mainPlay");
    }
}
