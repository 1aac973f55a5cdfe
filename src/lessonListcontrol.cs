/*
 * One course list on the selection screen; the two lists are told apart by their operate text. At
 * Start every instance writes the five default courses into Datacontrol. Only an instance with
 * buildlesson set then reads the courses back and creates a row for each. get rebuilds the list
 * from whatever rows are children at that moment, which is how simcontrol learns the final choice
 * after rows move between lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class lessonListcontrol : MonoBehaviour {


    public List<Lesson> lessons;

    public string operate;

    public GameObject simcontrol;

    public bool buildlesson;

    // Use this for initialization
    void Start () {

        // Runs whether or not buildlesson is set, so every list instance saves the defaults again.
        buildlesson1();//只运行一次
        if (buildlesson)
        {
            // Reads the saved courses back from Datacontrol and shows them. Without this, the list
            // starts empty and fills only when rows are moved into it.
            sample2();
        }
    }
	
	// Update is called once per frame
	void Update () {
    }


    /// <summary>
    /// Builds the same five courses without forward entries, saves them, and builds rows straight
    /// from its own list.
    /// </summary>
    void sample()
    {
        lessons = new List<Lesson>();
        Lesson lesson = new Lesson();
        lesson = new Lesson("DSAA", 3, "★★★★★", "必修","老教授","第二百五教学楼");
        lesson.addition = "学长们说这门课非常恐怖";
        Datacontrol.autoMoob(lesson,3);
        Datacontrol.autoMoob(lesson, 1);
        lessons.Add(lesson);
        lesson = new Lesson("数字逻辑", 3, "★★★★", "必修","年轻教授","超牛教学楼");
        lesson.addition = "学长们说这门课非常酸爽";
        Datacontrol.autoMoob(lesson, 2);
        Datacontrol.autoMoob(lesson, 1);
        lessons.Add(lesson);
        lesson = new Lesson("概率论与数理统计", 3, "★★★", "必修","中年教授","不牛教学楼");
        lesson.addition = "学长们说这门课是懒狗的天堂";
        Datacontrol.autoMoob(lesson, 1);
        lessons.Add(lesson);
        lesson = new Lesson("PAP",  3, "★", "必修","外国教授","一般教学楼");
        lesson.addition = "学长们说连懒狗都喜欢去听这门课";
        Datacontrol.autoMoob(lesson, 1);
        lessons.Add(lesson);
        lesson = new Lesson("大水课", 3, "没有", "选修","不认识","不知道");
        lesson.addition = "学长们说这门课是专门给为了刷绩点的混子准备的";
        Datacontrol.autoMoob(lesson, 1);
        lessons.Add(lesson);

        for(int i=0;i< lessons.Count;++i)
        {
            simcontrol.GetComponent<simcontrol>().Data.GetComponent<Datacontrol>().save(lessons[i]);
        }

        simcontrol.GetComponent<simcontrol>().Data.GetComponent<Datacontrol>().getLesson();
        build(lessons);
    }
    /// <summary>
    /// Constructor order is name, credit, difficulty, learnType, professor, teachlocation; each
    /// course also gets enemies from one or two Datacontrol.autoMoob calls.
    /// </summary>
    void buildlesson1()
    {
        lessons = new List<Lesson>();
        Lesson lesson = new Lesson();
        lesson = new Lesson("DSAA", 3, "★★★★★", "必修", "老教授", "第二百五教学楼");
        lesson.addition = "学长们说这门课非常恐怖";
        lesson.forward.Add("JAVA");
        Datacontrol.autoMoob(lesson, 3);
        Datacontrol.autoMoob(lesson, 1);
        lessons.Add(lesson);
        lesson = new Lesson("数字逻辑", 3, "★★★★", "必修", "年轻教授", "超牛教学楼");
        lesson.addition = "学长们说这门课非常酸爽";
        Datacontrol.autoMoob(lesson, 2);
        Datacontrol.autoMoob(lesson, 1);
        lessons.Add(lesson);
        lesson = new Lesson("概率论与数理统计", 3, "★★★", "必修", "中年教授", "不牛教学楼");
        lesson.addition = "学长们说这门课是懒狗的天堂";
        lesson.forward.Add("高等数学(下)");
        Datacontrol.autoMoob(lesson, 1);
        lessons.Add(lesson);
        lesson = new Lesson("PAP", 3, "★", "必修", "外国教授", "一般教学楼");
        lesson.addition = "学长们说连懒狗都喜欢去听这门课";
        Datacontrol.autoMoob(lesson, 1);
        lessons.Add(lesson);
        lesson = new Lesson("大水课", 3, "没有", "选修", "不认识", "不知道");
        lesson.addition = "学长们说这门课是专门给为了刷绩点的混子准备的";
        Datacontrol.autoMoob(lesson, 1);
        lessons.Add(lesson);

        for (int i = 0; i < lessons.Count; ++i)
        {
            simcontrol.GetComponent<simcontrol>().Data.GetComponent<Datacontrol>().save(lessons[i]);
        }

    }
    void sample2()
    {
        lessons = simcontrol.GetComponent<simcontrol>().Data.GetComponent<Datacontrol>().getLesson();

        build(lessons);
    }

    /// <summary>
    /// Replaces the lessons field with the lessons of the current child rows, in sibling order. A
    /// row that simcontrol.change moved in is included, and one it moved out is not.
    /// </summary>
    public List<Lesson> get()
    {
        lessons = new List<Lesson>();
        for (int i=0;i<gameObject.transform.childCount;++i)
        {
            lessons.Add(gameObject.transform.GetChild(i).GetComponent<lessoncontrol>().lesson);
        }
        return lessons;
    }

    public void build(List<Lesson> lessons)
    {
        for (int i=0;i<lessons.Count;++i)
        {

            if (!check(lessons[i]))
            {
                continue;
            }

            // Each row gets this list's simcontrol and operate, so clicking it opens the info
            // panel labelled with the list it came from.
            GameObject temp = gameObject.GetComponent<视图大小管理>().build();
            temp.GetComponent<lessoncontrol>().load(lessons[i]);
            temp.GetComponent<lessoncontrol>().simcontrol = simcontrol;
            temp.GetComponent<lessoncontrol>().operate = operate;
        }
    }

    /// <summary>
    /// Accepts every lesson, so build shows all of them.
    /// </summary>
    public bool check(Lesson l)
    {
        return true;
    }
}
