/*
 * Drives the pointer that draws a stroke. While moving, it follows the mouse and stretches the
 * line from the last accepted dot to the pointer. When it touches a dot that GameController
 * accepts as a line from the previous dot, the line is re-anchored there, so the stroke advances
 * dot by dot.
 */
using UnityEngine;

public class dotDrawing : MonoBehaviour
{

    public bool IsStart;
    public bool moving;
    public bool CheckHint;
    public int sttTruoc;
    public int stt;


    public GameController gm;
    public LineRenderer ln_doteDrawing;
    public Material dotMaterial;

    // Use this for initialization
    void Start()
    {
        // -1 means there is no previous dot yet; dotController sets it on the first press.
        sttTruoc = -1;
        ln_doteDrawing.material = dotMaterial;
        ln_doteDrawing.material.color = Color.cyan;
        CheckHint = false;

    }

    // Update is called once per frame
    void Update()
    {
        if (moving)
        {
            // Converts the mouse position to world space and flattens it to z = 0.
            transform.position = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y, 0);
            ln_doteDrawing.SetPosition(1, this.transform.position);
        }

        // Hides itself once GameController reports a win; this is checked every frame.
        if (gm.win)
        {
            gameObject.active = false;
        }

    }

    void OnMouseDown()
    {

        moving = true;
    }
    void OnMouseUp()
    {
        moving = false;
    }

    public void setLine(GameObject gm)
    {
        ln_doteDrawing.SetPosition(0, gm.transform.position);
        ln_doteDrawing.SetPosition(1, this.transform.position);
    }

    /// <summary>
    /// Sets CheckHint when GameController accepts the move from sttTruoc to stt; it never clears
    /// the flag.
    /// </summary>
    public void checkLineHint()
    {
        if (gm.checkListLine(sttTruoc, stt) > -1 && CheckHint == false)
        {
            CheckHint = true;
        }

    }

    public void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "dot")
        {
            // The dot's own callback sets stt too, but it may run after this one.
            stt = col.gameObject.GetComponent<dotController>().stt;
            // On acceptance, the new dot becomes both the line's anchor and the previous dot for
            // the next check.
            if (gm.checkListLine(sttTruoc, stt) > -1)
            {
                CheckHint = true;
                setLine(col.gameObject);
                sttTruoc = stt;

                if (PlayerPrefs.GetInt("sound") == 0 && SoundController.SoundInstance != null)
                {
                    SoundController.SoundInstance.audioSoundPlay();
                }
            }
        }
    }
}
