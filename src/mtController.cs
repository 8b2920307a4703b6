/*
 * Rotates an arrow once, when it starts, so it points from vt1 to vt2.
 */
using UnityEngine;

public class mtController : MonoBehaviour {

    public Vector3 vt1;
    public Vector3 vt2;
    // Use this for initialization
    void Start () {
        this.transform.localEulerAngles = new Vector3(0, 0, Extensions.AngleTo(vt1, vt2) - 90);
    }

    // Update is called once per frame
    void Update () {
	
	}

    public static class Extensions
    {
        /// <summary>
        /// Signed angle from +x to the direction from A to B, negated when B is not above A. For
        /// example, B straight above A gives 90, which Start turns into 0.
        /// </summary>
        public static float AngleTo(Vector3 positionA, Vector3 positionB)
        {
            int dir = positionB.y > positionA.y ? 1 : -1;

            return Vector3.Angle(positionB - positionA, Vector3.right) * dir;
        }
    }
}
