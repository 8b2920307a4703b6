/*
 * Shows the saved star count and adds bought stars to it; purchase buttons are forwarded to the
 * scene's Purchaser object.
 */
using UnityEngine;
using UnityEngine.UI;

public class shopButton : MonoBehaviour {

    public int star;
    public float coins;
    public Text tx_star;
	// Use this for initialization
	void Start () {
        tx_star.text = "" + PlayerPrefs.GetInt("StarNumber");
    }
	
	// Update is called once per frame
	void Update () {
	}
    public void OnbuttonShop(int stars)
    {
        // Adds to the count stored under StarNumber, which reads as 0 when missing, then refreshes
        // the label.
        PlayerPrefs.SetInt("StarNumber", PlayerPrefs.GetInt("StarNumber") + stars);
        tx_star.text = "" + PlayerPrefs.GetInt("StarNumber");

    }

    public void Buy10Stars()
    {
        // Looks up the first Purchaser in the scene on each click; if none is present,
        // FindObjectOfType returns null and the call throws.
        FindObjectOfType<Purchaser>().Buy10Stars();
    }
    public void Buy20Stars()
    {
        FindObjectOfType<Purchaser>().Buy20Stars();
    }
    public void Buy100Stars()
    {
        FindObjectOfType<Purchaser>().Buy100Stars();
    }
    public void Buy500Stars()
    {
        FindObjectOfType<Purchaser>().Buy500Stars();
    }
    public void Buy1000Stars()
    {
        FindObjectOfType<Purchaser>().Buy1000Stars();
    }
    public void Buy5000Stars()
    {
        FindObjectOfType<Purchaser>().Buy5000Stars();
    }
    public void BuyRemoveAds()
    {
        FindObjectOfType<Purchaser>().BuyRemoveAds();
    }
    public void Restore()
    {
        FindObjectOfType<Purchaser>().RestorePurchases();
    }
}
