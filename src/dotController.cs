/*
 * Handles one dot of the puzzle. Pressing a dot starts the drawing pointer there, and the pointer
 * touching a dot updates the hint state shared through GameController. doiMau and DoiMau2 mark and
 * unmark a dot for a hint by colour.
 */
using UnityEngine;

public class dotController : MonoBehaviour {

    public  dotDrawing drawing;
    public int stt;

    public SpriteRenderer sp;
    private Color  cl;
    private Color  cl2;
    public bool checkDoiMau;

    /// <summary>
    /// Static, so it is shared by all dots: only the first press on any dot starts the stroke.
    /// </summary>
    public static bool First = true;

    // Use this for initialization
    void Start () {
        sp = GetComponent<SpriteRenderer>();
        cl = sp.color;
        cl2 = Color.green;
        checkDoiMau = false;
    }
   

	// Update is called once per frame
	void Update () {
    }

    void OnMouseDown()
    {
        if (First)
        {
            // Sound plays only when the saved "sound" value is 0, which is also what GetInt
            // returns when the key is missing.
            if (PlayerPrefs.GetInt("sound") == 0 && SoundController.SoundInstance != null)
            {
                SoundController.SoundInstance.audioSoundPlay();
            }
                drawing.gameObject.active = true;
                drawing.sttTruoc = stt;
                drawing.gameObject.transform.position = this.transform.position;
                // Anchors the line's fixed end at this dot before the pointer starts following the
                // mouse.
                drawing.setLine(this.gameObject);
                drawing.IsStart = true;
                drawing.moving = true;
                First = false;
        }
        else if (drawing.moving == true)
        {
            // After the first press, pressing a dot while dragging snaps the pointer onto that
            // dot.
            drawing.gameObject.transform.position = this.transform.position;
        }
    }
    void OnMouseUp()
    {

        

           drawing.moving = false;
    }
    public void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "dotDrawing")
        {


                drawing.stt = stt;
                // A dot turned green by doiMau gets its colour back when reached. While hints are
                // active (CheckHint not negative), this also counts one hint step.
                if (sp.color == cl2 && checkDoiMau == true)
                {
                    if (GameController.CheckHint >= 0)
                    {
                        GameController.CheckHint++;
                        drawing.CheckHint = false;
                    }
                    sp.color = cl;
                }
                else if (GameController.CheckHint >= 0 && checkDoiMau == false)
                {

                    // Any other dot reached during a hint asks the pointer whether the move was a
                    // valid line; if it was, the hint ends.
                    drawing.checkLineHint();
                    if (drawing.CheckHint == true)
                    {
                        GameController.hintOver = true;

                    }
                }
           
        }
    }

    /// <summary>
    /// Colours the dot green and flags it; DoiMau2 restores the colour read in Start.
    /// </summary>
    public void doiMau()
    {
        this.sp.color = cl2;
        checkDoiMau = true;
    }
    public void DoiMau2()
    {
        this.sp.color = cl;
        checkDoiMau = false;
    }
}
