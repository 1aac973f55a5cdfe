/*
 * One course row: load stores the lesson and shows its name with "type credit" text, e.g. "必修 3".
 * show asks simcontrol to open the info panel for this row, passing the operate label set by the
 * owning list.
 */
using UnityEngine;
using UnityEngine.UI;

public class lessoncontrol : MonoBehaviour {

    public Lesson lesson;
    public Text Name;
    public Text Detail;

    public string operate;

    public GameObject simcontrol;

    // Use this for initialization
    void Start () {


}

// Update is called once per frame
void Update () {
	
	}

    public void load(Lesson lesson)
    {
        this.lesson = lesson;
        Name.text = lesson.name;
        Detail.text = lesson.learnType + " " + lesson.credit;
    }

    public void show()
    {
        simcontrol.GetComponent<simcontrol>().showlessoninfo(gameObject, operate);
    }
}
