/*
 * Shows three of the win particle effects, taken as consecutive entries from a random start and
 * wrapping within the first five.
 */
using UnityEngine;
using System.Collections.Generic;

public class particleManager : MonoBehaviour {

    public List<GameObject> listParticle;
    public int dem = 0;
	// Use this for initialization
	void Start () {
	   dem = 0;
    }
	

	// Update is called once per frame
	void Update () {
	
	}

    public void WinParticle()
    {
        // dem becomes -2 after the first call, so later calls do nothing.
        if (dem >= 0)
        {
            dem = Random.Range(0, 5);
            randomP();
            randomP();
            randomP();
            dem = -2;
        }
    }
    public void randomP()
    {
        // Increments before use, so a start of 3 shows entries 4, 0 and 1.
        dem++;
        if (dem >= 5)
        {

            listParticle[dem - 5].active = true;
        }
        else
        {
            listParticle[dem].active = true;

        }
    }
}
