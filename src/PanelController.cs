/*
 * Animates the win screen each frame while pnMain is active. It picks the background by
 * GameController.mode, freezes ship2, fades overIm in by 0.05 per frame, and slides winPn and its
 * button left and StarScorePn right by 0.2. It then starts ship1 and fades ship2's sprite out.
 * tx_star shows the stored star wallet when Start runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PanelController : MonoBehaviour
{
    public Text tx_star;
    public ScoreController score;
    public Image overIm;
    public GameObject winPn, ButtonwinPanel, StarScorePn, pnMain, ratePn;
    public ShipController ship1, ship2;
    public Color color2;
    public SpriteRenderer shipSprite;
    public UnityEngine.UI.Image imBg;
    public Sprite bg1, bg2, bg3;

    void Start()
    {
        tx_star.text = "" + score.getStarNumber();
    }

    void Update()
    {
        if (pnMain.active == true)
        {
         

            if (GameController.mode == 1)
            {
                imBg.sprite = bg1;
            }
          else  if (GameController.mode == 2)
            {
                imBg.sprite = bg2;
            }
            else imBg.sprite = bg3;

            ship2.canMove = false;
            if (overIm.color.a + 0.05f <= 1)
                overIm.color = new Color(overIm.color.r, overIm.color.g, overIm.color.b, overIm.color.a + 0.05f);
            else
                overIm.color = new Color(overIm.color.r, overIm.color.g, overIm.color.b, 1);

            // The test uses 0.1 but the step is 0.2. For example, x 0.15 passes the test and moves
            // to -0.05, and on the next frame the test fails and x is set to exactly 0.
            if (winPn.transform.position.x - 0.1f > 0)
            {
                winPn.transform.position = new Vector3(winPn.transform.position.x - 0.2f, winPn.transform.position.y, winPn.transform.position.z);
                ButtonwinPanel.transform.position = new Vector3(ButtonwinPanel.transform.position.x - 0.2f, ButtonwinPanel.transform.position.y, ButtonwinPanel.transform.position.z);
                StarScorePn.transform.position = new Vector3(StarScorePn.transform.position.x + 0.2f, StarScorePn.transform.position.y, StarScorePn.transform.position.z);
            }
            else
            {
                winPn.transform.position = new Vector3(0, winPn.transform.position.y, winPn.transform.position.z);
                ButtonwinPanel.transform.position = new Vector3(0, ButtonwinPanel.transform.position.y, ButtonwinPanel.transform.position.z);
                StarScorePn.transform.position = new Vector3(0, StarScorePn.transform.position.y, StarScorePn.transform.position.z);
                    
                ship1.gameObject.SetActive(true);
                // A positive speed moves ShipController out of its countdown branch and into its
                // star-collecting run.
                ship1.speed = 0.04f;
            }

            if (shipSprite.color.a - 0.05f >= 0)
            {
                shipSprite.color = new Color(shipSprite.color.r, shipSprite.color.g, shipSprite.color.b, shipSprite.color.a - 0.05f);
            }
            else
            {
                // ship2 is deactivated once the next 0.05 step would take its alpha below 0.
                ship2.gameObject.SetActive(false);
            }
        }
    }

}
