/*
 * Shows a Person's name, year of study and season.
 */
using UnityEngine;
using UnityEngine.UI;

public class othercontrol : MonoBehaviour {

    public Text 名称;

    public Text 年级;

    public Text 学期;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    
    public void load(Person person)
    {
        名称.text = person.name;
        // semester/2 is a zero-based year, which Translatetoch turns into a one-based numeral:
        // semesters 0 and 1 show 大一.
        年级.text = "大"+translator.Translatetoch(person.semester/2);

        // Odd semesters show 春季, all others 秋季.
        if (person.semester%2!=1)
        {
            学期.text = "秋季";
        }
        else
        {
            学期.text = "春季";
        }
       
    }
}
