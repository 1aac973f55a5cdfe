/*
 * Controller for the course-selection screen. Each frame it re-reads the person from Datacontrol
 * and refreshes the name, attribute and credit panels. Clicking a row opens the lesson info panel,
 * and change, or C while that panel is open, moves the row between the chosen and alternative
 * lists. upload hands Datacontrol the chosen lessons, the enemy set of the picked major and the
 * picked area.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class simcontrol : MonoBehaviour
{
    public GameObject choosedlesson;

    public GameObject alterlesson;

    public GameObject lessoninfocontrol;

    public GameObject attributecontrol;

    public GameObject othercontrol;

    public GameObject creditinfocontrol;

    public GameObject Data;
    
    public 文字切换 locate;

    public 文字切换 major;

    public List<Lesson> choosed;

    public List<Lesson> alter;

    public GameObject lesson;

    public string operate;
    public Text op;
    public Person person;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // C moves the row shown in the info panel to the other list, the same as calling change.
        if (lessoninfocontrol.activeSelf==true&&Input.GetKeyDown(KeyCode.C))
        {
            change();
        }
        // The panels are reloaded every frame, so they follow any change to the person without an
        // explicit refresh.
        person = Data.GetComponent<Datacontrol>().person;
        initial(Data.GetComponent<Datacontrol>().person);
    }

    public void upload()
    {
        // Reads the rows currently under the chosen list, so moves made by change count.
        Data.GetComponent<Datacontrol>().lessons = choosedlesson.GetComponent<lessonListcontrol>().get();
        Data.GetComponent<Datacontrol>().moobs = example(this.major.r);
        Data.GetComponent<Datacontrol>().area=this.locate.r;
        
    }

    public void showlessoninfo(GameObject lesson,string operate)
    {
        this.operate = operate;
        this.lesson = lesson;
        lessoninfocontrol.SetActive(true);
        this.op.text = operate;
        lessoninfocontrol.GetComponent<lessoninfocontrol>().load(lesson.GetComponent<lessoncontrol>().lesson, operate);
    }

    /// <summary>
    /// The row moves to the other list, chosen by matching the label stored by showlessoninfo, and
    /// takes that list's label. The two lists need different labels: with equal labels both checks
    /// run in turn and the row ends up back in the chosen list.
    /// </summary>
    public void change()
    {
        
        if (operate==choosedlesson.GetComponent<lessonListcontrol>().operate)
        {
            lesson.transform.parent = alterlesson.transform;
            lesson.GetComponent<lessoncontrol>().operate = alterlesson.GetComponent<lessonListcontrol>().operate;
        }
        if (operate == alterlesson.GetComponent<lessonListcontrol>().operate)
        {
            lesson.transform.parent = choosedlesson.transform;
            lesson.GetComponent<lessoncontrol>().operate = choosedlesson.GetComponent<lessonListcontrol>().operate;
        }
        lessoninfocontrol.SetActive(false);
    }

    public void initial(Person person)
    {
        othercontrol.GetComponent<othercontrol>().load(person);
        attributecontrol.GetComponent<attributecontrol>().load(person);
        creditinfocontrol.GetComponent<creditinfocontrol>().load(person);
    }

    /// <summary>
    /// Adds t to the person field, which Update reassigns from Datacontrol every frame.
    /// </summary>
    public void socialChange(int t)
    {
        person.social += t;
    }
    public void intelliChange(int t)
    {
        person.intelli += t;
    }
    public void specialAbilityChange(int t)
    {
        person.specialAbility += t;
    }
    /// <summary>
    /// For majors 0 to 3, returns three units with their own type ids (0–2, 3–5, 6–8, 9–11), then
    /// applies that major's bonus. Any other value gives an empty list.
    /// </summary>
    public List<Moob> example(int t)
    {
        List<Moob> mlist = new List<Moob>();
        Moob dsaa;
        if (t == 0)
        {
            // Arguments are type, speed, health, range, cost, damage, name.
            dsaa = new Moob(0, 3, 80,4f,30,5,"普通学生");


            mlist.Add(dsaa);


            dsaa = new Moob(1, 6, 140, 4f,30,15,"肝帝");


            mlist.Add(dsaa);


            dsaa = new Moob(2, 7, 50,4f,30,15,"秃头大爷");


            mlist.Add(dsaa);




            for (int i = 0; i < mlist.Count; ++i)
            {
                // Major 0 pays 10% less: a cost of 30 becomes 27.
                mlist[i].cost = (int) (mlist[i].cost *0.9);
            }
        }
        else if (t == 1)
        {
            dsaa = new Moob(3, 3, 60, 4f, 30, 5, "普通学生");


            mlist.Add(dsaa);


            dsaa = new Moob(4, 6, 30, 4f, 30, 15, "学霸");


            mlist.Add(dsaa);


            dsaa = new Moob(5, 7, 200, 4f, 30, 15, "数学天才");


            mlist.Add(dsaa);

            for (int i = 0; i < mlist.Count; ++i)
            {
                mlist[i].speed = (int)(mlist[i].speed * 1.1);
            }
        }
        else if (t == 2)
        {
            dsaa = new Moob(6, 3, 60, 4f, 30, 5, "普通学生");


            mlist.Add(dsaa);


            dsaa = new Moob(7, 6, 30, 4f, 30, 15, "学霸");


            mlist.Add(dsaa);


            dsaa = new Moob(8, 7, 200, 4f, 30, 15, "小霍金");


            mlist.Add(dsaa);

            for (int i = 0; i < mlist.Count; ++i)
            {
                // Major 2 gets 10% more range: 4 becomes 4.4.
                mlist[i].range = mlist[i].range * 1.1f;
            }
        }
        else if (t == 3)
        {
            dsaa = new Moob(9, 3, 60, 4f, 30, 5, "普通学生");


            mlist.Add(dsaa);


            dsaa = new Moob(10, 6, 30, 4f, 30, 15, "学霸");


            mlist.Add(dsaa);
            

            dsaa = new Moob(11, 7, 200, 4f, 30, 15, "热心的学长");


            mlist.Add(dsaa);

            for (int i = 0; i < mlist.Count; ++i)
            {
                // Major 3 gets 20% more health, and its Maxhealth with it: 60 becomes 72.
                mlist[i].Maxhealth = mlist[i].health=(int)(mlist[i].health * 1.2);
            }
        }

        return mlist;
    }

}
