/*
 * Loads the dots and lines of the current mode and level from inspector data and works out an
 * order for visiting the dots. Awake copies one level into flat parallel lists. Euler, called
 * after Awake, either parses a stored answer or walks those lists as a multigraph. Either way it
 * fills ListDapAn with 0-based dot indices, and kiemTra tells it whether and how two dots are
 * joined.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class ToaDoController : MonoBehaviour
{
    public List<Vector2> ListToaDo = new List<Vector2>();
    /// <summary>
    /// Parallel with ListEndDot, ListCheck and ListChieuLine: entry i gives line i's 0-based start
    /// and end dot, how many passes it needs, and whether it is one-way.
    /// </summary>
    public List<int> ListStartDot = new List<int>();
    public List<int> ListEndDot = new List<int>();
    public List<int> ListCheck = new List<int>();

    public List<int> ListDapAn = new List<int>();

    public List<bool> ListChieuLine = new List<bool>();

    [Serializable]
    public class initLevel
    {
        public int StartDotLevel;
        public int DotNumber;
        public int LineNumber;
        public List<Vector2> listToaDo;
        public List<int> ListStartDote;
        public List<int> ListEndtDote;
        public List<int> listCheckLine;
        public List<bool> chieu;
        public float Time;
        public string DapAnSt;
    }

    [Serializable]
    public class initMode
    {
        public List<initLevel> listLevel;
    }
    public int startDotLevel;
    public float Timeplay;
    public int NumberDot;
    public int NumberLine;
    public string DapAnString;
    public ScoreController score;
    /// <summary>
    /// Indexed by mode minus one; each entry's listLevel is then indexed by level minus one.
    /// </summary>
    public List<initMode> ListInitMode = new List<initMode>();

    public int mo;

    void Awake()
    {
        mo = GameController.mode;
        // Mode 2 from level 30 onward reads mode 1 data; for example, level 31 loads
        // ListInitMode[0].listLevel[30].
        if (mo == 2 && GameController.level >= 30)
        {
            mo = 1;
        }
        NumberDot = ListInitMode[mo - 1].listLevel[GameController.level - 1].DotNumber;
        NumberLine = ListInitMode[mo - 1].listLevel[GameController.level - 1].LineNumber;
        ListToaDo.Clear();
        ListStartDot.Clear();
        ListEndDot.Clear();
        ListCheck.Clear();
        int levelHan = GameController.level;
        for (int i = 0; i < NumberDot; i++)
        {
            ListToaDo.Add(ListInitMode[mo - 1].listLevel[GameController.level - 1].listToaDo[i]);
        }
        for (int i = 0; i < NumberLine; i++)
        {
            ListStartDot.Add(ListInitMode[mo - 1].listLevel[GameController.level - 1].ListStartDote[i]);
            ListEndDot.Add(ListInitMode[mo - 1].listLevel[GameController.level - 1].ListEndtDote[i]);
            ListCheck.Add(ListInitMode[mo - 1].listLevel[GameController.level - 1].listCheckLine[i]);
            ListChieuLine.Add(ListInitMode[mo - 1].listLevel[GameController.level - 1].chieu[i]);
            startDotLevel = ListInitMode[mo - 1].listLevel[GameController.level - 1].StartDotLevel;
        }
        // Play time is double the stored time, so a stored 30 gives 60.
        Timeplay = ListInitMode[mo - 1].listLevel[GameController.level - 1].Time*2;
        
    }
    

	void Update () {
	}

    public void Euler()
    {
        string Dapstring = ListInitMode[mo - 1].listLevel[GameController.level - 1].DapAnSt;
        // A stored answer replaces the search. Digits build a number and each space appends it, so
        // "0 3 1 " yields 0, 3, 1. Digits after the last space are dropped, and any other
        // character makes int.Parse throw.
        if (Dapstring != string.Empty)
        {
            int numRandom = 0;
            for (int i = 0; i < Dapstring.Length; i++)
            {
                String _myStr = Dapstring[i] + string.Empty;
                if (_myStr != " ")
                {
                    int _myNuber = int.Parse(_myStr);
                    numRandom = numRandom * 10 + _myNuber;
                }
                else
                {
                    ListDapAn.Add(numRandom);
                    numRandom = 0;
                }

            }
                return;
        }

        List<int> Chutrinh = new List<int>();
        bool BanDoCoHuong = false;
        int d1, d2;
       
        // Dot i uses row and column i+1, so a level can have at most 49 dots.
        int[,] a = new int[50, 50];         //ĐỈNH ĐẦU -ĐỈNH CUỐI   SỐ CẠNH
        int[] deg = new int[100];           //BẬC CÁC ĐỈNH
        int[] OutDeg = new int[100];        // ĐỦ CÁC CẠNH RA 
        int[] inDeg = new int[100];           // ĐỦ CÁC CẠNH VÀO
        for (int i = 0; i < 50; i++)
        {
            deg[i] = 0;
            OutDeg[i] = 0;
        }
        int soDinh = NumberDot;
        int soCanh = NumberLine;
        // Each required pass adds one count. A two-way line adds it in both directions; a one-way
        // line adds it only from start to end and also marks the map as directed.
        for (int i = 0; i < soCanh; i++)
        {
            int n = ListCheck[i];
            for (int j = 0; j < n; j++)
            {
               
                d1 = ListStartDot[i] + 1;        //ĐỈNH ĐẦU
                d2 = ListEndDot[i] + 1;          //ĐỈNH CUỐI
                if (!ListChieuLine[i])
                {
                    a[d2, d1]++;
                    deg[d2]++;
                    OutDeg[d1]++;                 //BẬC RA CỦA ĐỈNH CUỐI
                    inDeg[d2]++;                  //BẬC VÀO CỦA ĐIỂM CUỐI  
                }
                else
                {
                    BanDoCoHuong = true;
                }
                a[d1, d2]++;
                OutDeg[d2]++;
                deg[d1]++;
                inDeg[d1]++;
            }
        }

        int d3;

        // Slot 0 is unused and the walk pushes once per pass, so required passes must total at
        // most 98.
        int[] Stack = new int[100];

        // With only two-way lines, the walk starts at the first dot of odd degree, where an open
        // route must begin. Otherwise startDotLevel is taken as a 1-based dot number.
        if (!BanDoCoHuong)
        {
            d3 = 1;
            while (d3 <= soDinh)    // CHỌN ĐỈNH LẺ ĐẦU TIÊN
            {
                if (inDeg[d3] % 2 != 0)
                    break;
                d3++;
            }
        }
        else
        {
            d3 = startDotLevel;
        }
        // Đưa đỉnh lẻ vào ngăn xếp  



        int ds = 1;
        // If no odd dot is found, or the start is out of range, the walk starts at dot 1.
        if (d3 <= soDinh)
        {
            Stack[1] = d3;
        }
        else
        {
            Stack[1] = 1;
        }
       
        // The top dot follows its lowest-numbered line that still has passes left and uses one
        // pass. When it has none left it is popped and recorded, so Chutrinh fills backwards. For
        // a triangle 0-1, 1-2, 2-0 with one pass each, the walk pushes 1, 2, 3, 1 and then pops 0,
        // 2, 1, 0.
        while (ds != 0)

        {


            d3 = Stack[ds];
            for (int s = 1; s <= soDinh; s++)
            {
                if (a[d3, s] > 0 && kiemTra(d3 - 1, s - 1) != 0)
                {
                    Stack[++ds] = s;
                    a[d3, s]--;
                    // For a two-way line the reverse count is decremented too, so one pass is used
                    // up only once; a one-way line leaves the reverse count to a line going back.
                    if (kiemTra(d3 - 1, s - 1) == 2)
                        a[s, d3]--;
                    break;

                }
            }

            if (d3 == Stack[ds])
            {
                Chutrinh.Add(d3 - 1);
                ds--;


            }

        }


        // Reversing gives the drawing order, so the triangle becomes 0, 1, 2, 0.
        for (int ij = Chutrinh.Count - 1; ij >= 0; ij--)
        {
            ListDapAn.Add(Chutrinh[ij]);

        }
        
    }

    /// <summary>
    /// Takes 0-based dots and answers from the first matching line. It returns 1 for a one-way line
    /// from x to y, 2 for a two-way line in either order, and 0 otherwise; a one-way line from y to
    /// x gives 0.
    /// </summary>
    public int kiemTra(int x, int y)
    {
        for (int i = 0; i < ListEndDot.Count; i++)
        {
            if (ListChieuLine[i] == true)
            {
                if (ListEndDot[i] == y && ListStartDot[i] == x)
                {
                    return 1;
                }
            }
            else
            {
                if (ListEndDot[i] == x && ListStartDot[i] == y)
                {
                    return 2;
                }

                if (ListEndDot[i] == y && ListStartDot[i] == x)
                {
                    return 2;
                }
            }
        }
        return 0;
    }
}
