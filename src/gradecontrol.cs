/*
 * Grade list built once at Start: clears the rows, then builds one row for each lesson the person
 * has recorded. Each row's 课程名 and 成绩 texts receive the lesson's name and grade.
 */
using UnityEngine;
using UnityEngine.UI;

public class gradecontrol : MonoBehaviour {

    public Datacontrol datacontrol;
    // Use this for initialization
    void Start () {
        Person person = datacontrol.person;
        视图大小管理 视 = gameObject.GetComponent<视图大小管理>();
        视.destroyall();

        for (int i=0;i<person.lessons.Count;++i)
        {
            GameObject aaa = 视.build();
            aaa.transform.Find("课程名").GetComponent<Text>().text = person.lessons[i].name;
            aaa.transform.Find("成绩").GetComponent<Text>().text = person.lessons[i].grade.ToString();
        }

    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
