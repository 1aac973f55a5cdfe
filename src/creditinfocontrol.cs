/*
 * Credit summary panel: load shows the earned and remaining required and elective credits of a
 * Person. Every frame it also totals the credits of the lessons currently placed under lessonlist.
 */
using UnityEngine;
using UnityEngine.UI;

public class creditinfocontrol : MonoBehaviour {

    public Text 已修必修课;

    public Text 待修必修课;

    public Text 已修选修课;

    public Text 待修选修课;

    public Text 选修课学分;

    public Text 必修课学分;

    public GameObject lessonlist;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        updatescore();
	}

    public void load(Person person)
    {
        已修必修课.text = "已修必修课学分：" + person.requiredCredit;
        // Remaining is need minus earned, and it goes negative once the need is exceeded.
        待修必修课.text = "待修必修课学分：" + (person.requiredNeed - person.requiredCredit);

        已修选修课.text = "已修选修课学分：" + person.chooseCredit;
        待修选修课.text = "待修选修课学分：" + (person.chooseNeed - person.chooseCredit);
    }

    void updatescore()
    {
        int bxkxf=0, xxkxf=0;
        // Every child of lessonlist must carry a lessoncontrol with a lesson; types other than the
        // exact strings 选修 and 必修 add to neither total.
        for (var i = 0;i< lessonlist.transform.childCount; ++i)
        {
            lessoncontrol tmp = lessonlist.transform.GetChild(i).GetComponent<lessoncontrol>();
            if (tmp.lesson.learnType == "选修")
            {
                xxkxf += tmp.lesson.credit;
            }
            if (tmp.lesson.learnType == "必修")
            {
                bxkxf += tmp.lesson.credit;
            }
        }

        选修课学分.text = "选修课学分：" + xxkxf;
        必修课学分.text = "必修课学分：" + bxkxf;

    }
}
