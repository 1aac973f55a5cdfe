/*
 * Target finder on a child collider of a creature: while another body stays in contact, it points
 * the parent creaturecontrol's target at the nearest touching creature of another group.
 */
using UnityEngine;

public class findenermy : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }


    private void OnCollisionStay2D(Collision2D collision)
    {




        // The parent must have a creaturecontrol. The touched body need not: when it lacks one,
        // the try blocks catch the failure and the contact is ignored.
        GameObject target = gameObject.transform.parent.GetComponent<creaturecontrol>().target;

        if (target != null)
        {
            try
            {

                // With a target already set, switch only to a creature of another group that is
                // closer to this collider than the current target.
                if (Vector3.Distance(transform.position, target.transform.position) > Vector3.Distance(transform.position, collision.gameObject.transform.position)
                    && collision.gameObject.GetComponent<creaturecontrol>().group != gameObject.transform.parent.GetComponent<creaturecontrol>().group)
                {
                    gameObject.transform.parent.GetComponent<creaturecontrol>().target = collision.gameObject;
                }
            }
            catch
            {
                
            }
        }
        else
        {
            try
            {
                // With no target, take any active creature of another group.
                if (collision.gameObject.GetComponent<creaturecontrol>().group != gameObject.transform.parent.GetComponent<creaturecontrol>().group&&
                    collision.gameObject.activeSelf)
                {
                    gameObject.transform.parent.GetComponent<creaturecontrol>().target = collision.gameObject;
                }
            }
            catch
            {
                
            }
        }

    }



}
