/*
 * Builds the end-of-battle grade list. For each lesson it derives a grade from the health left on
 * 自己's creature, records the lesson with that grade in the person's lessons, and starts a delayed
 * count-up on its row.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class resultcontrol : MonoBehaviour {

    public GameObject result;

    public GameObject 自己;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void build(List<Lesson> lessons)
    {
        result.GetComponent<视图大小管理>().destroyall();
        for (int i = 0; i < lessons.Count; ++i)
        {
            Person person = GameObject.Find("Data").GetComponent<Datacontrol>().person;
            GameObject gg = result.GetComponent<视图大小管理>().build();
            gg.transform.Find("课程名").GetComponent<Text>().text = lessons[i].name;
            Moob m = 自己.GetComponent<creaturecontrol>().Moob;
            // 100*health/Maxhealth is integer division, scaled by 0.95–0.99 and truncated;
            // Random.Range(1,3) gives 1 or 2 per difficulty character. Example: 60 of 80 health
            // gives 75 * 0.97 = 72.75, truncated to 72, minus 5 stars × 2 = 62.
            int g = (int)(100 * m.health / m.Maxhealth * UnityEngine.Random.Range(0.95f, 0.99f)) - lessons[i].difficulty.Length * UnityEngine.Random.Range(1, 3);
            lessons[i].grade = g;
            person.lessons.Add(lessons[i]);

            gg.GetComponent<成绩显示>().target = g;
            // Each row starts counting 0.5 s after the previous one.
            gg.GetComponent<成绩显示>().delay = 0.5f * i;
        }
    }
}
