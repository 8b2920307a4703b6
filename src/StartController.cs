/*
 * For objects tagged dotStart, hides pt when the scene starts and shows it again when an object
 * named ship enters the trigger.
 */
using UnityEngine;

public class StartController : MonoBehaviour
{
    public GameObject pt;
    void Start()
    {
        if(gameObject.tag== "dotStart")
        {
            pt.SetActive(false);
        }    

    }

    void Update()
    {
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.name=="ship" && gameObject.tag=="dotStart")
        {
            pt.SetActive(true);
        }    
    }
}
