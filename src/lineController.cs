/*
 * Represents one line between two dots. It draws the segment, shows an arrow for a one-way line,
 * and counts how many more times the line must be drawn, using colour to show that count.
 * checkLine matches a drawn move from one dot to another against this line.
 */
using UnityEngine;
using System.Collections.Generic;

public class lineController : MonoBehaviour
{

    public dotController StartDote;
    public dotController EndDote;
    public LineRenderer line;
    private bool st = false;
    public Material lineMaterial;
    public bool chieu;
    public mtController mt;
    public List<Color> colorList = new List<Color>();
    public int doiChieued = 0;

    /// <summary>
    /// Passes still required; it is also the index into colorList for the line's colour.
    /// </summary>
    public int check = 1;

    void Awake()
    {
        line = GetComponent<LineRenderer>();
        line.material = lineMaterial;
        initColor();

        st = false;
        check = 1;
        mt.gameObject.active = false;
        doiChieued = 0;
    }

    /// <summary>
    /// Index 2 is red and indexes 0 and 1 hold custom colours, so check values from 0 to 2 each
    /// have a colour.
    /// </summary>
    public void initColor()
    {
        colorList.Add(new Color(0.023529412f, 1f, 1f, 1f));
        colorList.Add(new Color(0.68235296f, 0.68235296f, 0.67058825f, 1f));
        colorList.Add(Color.red);
    }

    public void initDote(dotController dot1, dotController dot2, int check, bool checkChieu)
    {
        this.StartDote = dot1;
        this.EndDote = dot2;
        this.check = check;
        line.material.color = colorList[check];
        line.SetPosition(0, StartDote.gameObject.transform.position);
        line.SetPosition(1, EndDote.gameObject.transform.position);
        chieu = checkChieu;
        st = true;
        initMt();
    }

    public void initMt()
    {
        // Two-way lines get no arrow, so mt stays hidden from Awake.
        if (chieu == true)
        {
            // vt1 and vt2 are set before activation so that mtController.Start, which runs once,
            // can rotate the arrow from start to end.
            mt.vt1 = StartDote.transform.position;
            mt.transform.position = new Vector3((StartDote.transform.position.x + EndDote.transform.position.x) / 2, (StartDote.transform.position.y + EndDote.transform.position.y) / 2, 0);
            mt.vt2 = EndDote.transform.position;
            mt.gameObject.active = true;
        }
    }

    void Update()
    {

    }

    /// <summary>
    /// While passes remain, a move from d1 to d2 matches in start-to-end order, and in reverse only
    /// for a two-way line. A match uses one pass and recolours the line, so check 2 (red) becomes
    /// 1. At 0 it returns false.
    /// </summary>
    public bool checkLine(int d1, int d2)
    {
        if (check > 0)
        {
            if (d1 == StartDote.stt && d2 == EndDote.stt)
            {
                check--;
                line.material.color = colorList[check];
                return true;
            }
            if (d2 == StartDote.stt && d1 == EndDote.stt && chieu == false)
            {
                check--;
                line.material.color = colorList[check];
                return true;
            }
        }
        return false;
    }

    public void WinLine()
    {
    }
}
