/*
 * Talent page: Start loads a sample set of ten talents with 20 free points, and each frame shows
 * the used and remaining point counts. Each talent GameObject carries a talentshow that receives
 * its level and limit.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class talentcontrol : MonoBehaviour
{
    public List<GameObject> talents;

    public int UsedPoint;

    public int LeftPoint;

    public Text Used;

    public Text Left;
    // Use this for initialization
    void Start()
    {
        sample();

    }

    // Update is called once per frame
    void Update()
    {


        pointshow();
    }

    void pointshow()
    {
        Used.text = "已用天赋点: " + UsedPoint;
        Left.text = "剩余天赋点: " + LeftPoint;


    }
    /// <summary>
    /// level and limit are matched to talents by index and each needs at least talents.Count
    /// entries, or indexing throws.
    /// </summary>
    public void talentload(List<int> level,List<int> limit)
    {

        for (int i = 0; i <  talents.Count; ++i)
        {
            talents[i].GetComponent<talentshow>().loadlevel(level[i], limit[i]);

        }
    }

    public void checkenableall()
    {
        for (int i = 0; i < talents.Count; ++i)
        {
            talents[i].GetComponent<talentshow>().checkenable();
        }
    }

    /// <summary>
    /// Ten talents at level 0, with limit 3 except the sixth and seventh at 1. Only LeftPoint is
    /// set, so UsedPoint keeps its serialized value.
    /// </summary>
    public void sample()
    {
        LeftPoint=20;

        List<int> level = new List<int>();
        level.Add(0);
        level.Add(0);
        level.Add(0);
        level.Add(0);
        level.Add(0);
        level.Add(0);
        level.Add(0);
        level.Add(0);
        level.Add(0);
        level.Add(0);

        List<int> lim = new List<int>();
        lim.Add(3);
        lim.Add(3);
        lim.Add(3);
        lim.Add(3);
        lim.Add(3);
        lim.Add(1);
        lim.Add(1);
        lim.Add(3);
        lim.Add(3);
        lim.Add(3);

        talentload(level,lim);




    }
}
