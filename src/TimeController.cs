/*
 * In mode 1 it writes the elapsed time into three texts every frame. In other modes it hides pn
 * and only counts. ShipController reads timePlay and adds to it after the win, and
 * GameController.openLevel also sets stop. init repeats Start's reset.
 */
using UnityEngine;

/// <summary>
/// Counts play time in seconds, frame by frame, and stops once the level is won.
/// </summary>
public class TimeController : MonoBehaviour
{
    public float timePlay;
    public bool stop;
    public UnityEngine.UI.Text textGio, TextPhut, TextGiay;
    public GameObject pn;
    public GameController gm;

    void Start()
    {
        timePlay = 0;
        stop = false;
        textGio.text = "";
        TextPhut.text = "";
        TextGiay.text = "";
        if (GameController.mode != 1)
            pn.SetActive(false);
    }

    public void init()
    {
        timePlay = 0;
        stop = false;
        textGio.text = "";
        TextPhut.text = "";
        TextGiay.text = "";
        if (GameController.mode != 1)
            pn.SetActive(false);
    }

    void Update()
    {
        if (stop == false)
        {
            timePlay += Time.deltaTime;
            if (GameController.mode == 1)
            {
                // All three values come from elapsed hundredths. For timePlay 83.456, the
                // hundredths are 8345, so textGio shows 0 (hundreds of seconds), TextPhut shows 83
                // (seconds modulo 100) and TextGiay shows 45 (hundredths). The last two are
                // zero-padded to two digits.
                int Second = ((int)(timePlay * 100) / 100 % 100);
                int milisecond = (int)(timePlay * 100) % 100;
                int hour = (int)(timePlay * 100) / 10000;
                string strMinutes = "" + Second, strHour = "" + hour, strSecond = "" + milisecond;

                if (Second < 10)
                    strMinutes = "0" + Second;
                if (milisecond < 10)
                    strSecond = "0" + milisecond;


                textGio.text = strHour;
                TextPhut.text = strMinutes;
                TextGiay.text = strSecond;
            }
            if (gm.win)
                stop = true;
        }
    }
}
