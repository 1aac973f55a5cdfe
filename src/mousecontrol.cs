/*
 * Places a skill's effect with the mouse. skillcontrol.use stores an effect prefab here and hides
 * the cursor, and while one is stored the pointer object follows the mouse. A left click spawns
 * the effect at that point, clears it, shows the cursor and resets the charge of every skill in
 * skillList. A right click only cancels.
 */
using System.Collections.Generic;
using UnityEngine;

public class mousecontrol : MonoBehaviour
{

    public GameObject effect;

    public GameObject pointer;

    public List<GameObject> skillList;
    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0) && effect != null)
        {
            GameObject aaa = Instantiate(effect);

            // A z of 10 is the distance from the camera at which ScreenToWorldPoint places the
            // point.
            Vector3 ss = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10);

            aaa.transform.parent = gameObject.transform;
            aaa.transform.position = Camera.main.ScreenToWorldPoint(ss);
            effect = null;

            changevisible(true);
            // Resets every listed skill, not just the one used, so all of them recharge after any
            // placement.
            refreshall();
        }
        if (Input.GetMouseButtonDown(1) && effect != null)
        {
            effect = null;
            changevisible(true);
        }

        // Runs after the click checks, so the pointer is hidden in the same frame the effect is
        // placed or cancelled.
        if (effect != null)
        {
            if (!pointer.activeSelf)
            {
                pointer.SetActive(true);
            }

            Vector3 ss = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10);

            pointer.transform.position = Camera.main.ScreenToWorldPoint(ss);

        }
        else
        {
            pointer.SetActive(false);
        }

    }

    public void changevisible(bool temp)
    {
        Cursor.visible = temp;
    }


    void refreshall()
    {
        for (var i = 0; i < skillList.Count; ++i)
        {
            skillList[i].GetComponent<skillcontrol>().refresh();
        }
    }
}
