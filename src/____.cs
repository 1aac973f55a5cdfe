using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts the shown number up from 0 to target over 2 seconds after delay.
/// </summary>
public class 成绩显示 : MonoBehaviour
{

    public Text Text;
    private float t;
    public int target;
    public float delay;
    // Use this for initialization
    void Start()
    {
        t = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        // Capped at 2 so the count stops exactly at target.
        float tag = Mathf.Min(2.0f, Time.time - t - delay);
        if (tag<=0)
        {
            return;
        }
        int current = (int)((tag/2.0f) * target);
        Text.text = current.ToString();
    }
}
