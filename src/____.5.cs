using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Game speed control in whole steps.
/// </summary>
public class 时间控制 : MonoBehaviour
{
    public Text timeshow;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The cast drops fractions, so a speed of 0.5 shows as x0.
        timeshow.GetComponent<Text>().text = "x" + (int)Time.timeScale+"";
    }
    public void change(float a)
    {
        Time.timeScale = a;
    }
    public void add()
    {
        // Speed only grows from 2 or below, so it tops out at 3.
        if(Time.timeScale<=2)
        {
            Time.timeScale++;
        }
    }
    public void minus()
    {
        // Speed only falls from 1 or above, so it stops at 0.
        if(Time.timeScale>=1)
        {
            Time.timeScale--;
        }
    }
}
