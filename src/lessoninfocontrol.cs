/*
 * Info panel that turns a lesson into display text and shows the operate label passed in by
 * simcontrol.
 */
using UnityEngine;
using UnityEngine.UI;

public class lessoninfocontrol : MonoBehaviour {

    public Text text;
    // Use this for initialization
    public GameObject simcontrol;

    public Text operate;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Each part is added only when its string is non-empty, followed by a blank line, and the note
    /// comes last with no trailing break. For example, learnType 必修 with credit 3 gives "必修 学分3".
    /// Every string field must be non-null, since Length is read directly.
    /// </summary>
    public void load(Lesson q, string operate)
    {
        string s = string.Empty;
        if (q.learnType.Length > 0)
        {
            s += q.learnType + " 学分" + q.credit;
            s += System.Environment.NewLine;
            s += System.Environment.NewLine;
        }
        if (q.difficulty.Length > 0)
        {
            s += "难度： " + q.difficulty ;
            s += System.Environment.NewLine;
            s += System.Environment.NewLine;
        }
        if (q.teachlocation.Length > 0)
        {
            s += "地点： "+ q.teachlocation;
            s += System.Environment.NewLine;
            s += System.Environment.NewLine;
        }
        if (q.professor.Length > 0)
        {
            s += "任课教师： " + q.professor;
            s += System.Environment.NewLine;
            s += System.Environment.NewLine;
        }
        if (q.addition.Length > 0)
        {
            s += q.addition;
        }
        text.text = s;
        this.operate.text = operate;
    }
}
