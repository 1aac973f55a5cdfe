/*
 * Edge-scroll zone: while the mouse is over this object's collider, target slides along diretion,
 * faster while the left button is held, until its x reaches plus or minus limit.
 */
using UnityEngine;

public class camerapositioncontrol : MonoBehaviour {

    public Vector3 diretion;

    public Transform target;

    public float limit;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseOver()
    {
        float x = diretion.x;
        // Only the bound in the direction of travel is checked; a zero x component falls into the
        // else branch and stops at -limit.
        if (x > 0)
        {
            if (target.position.x > limit)
            {
                return;
            }
        }else
        {
            if (target.position.x < -limit)
            {
                return;
            }
        }
        float speed = 1;

        if (Input.GetMouseButton(0))
        {
            // Holding the left button triples the speed, so a diretion of (2,0,0) moves 6 units
            // per second instead of 2.
            speed *= 3;
        }
        target.position = target.position + diretion * Time.deltaTime* speed;
    }
}
