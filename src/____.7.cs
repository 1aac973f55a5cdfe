using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Shows this tower's description in the text object named "描述样例" while hovered.
/// </summary>
public class 塔防描述 : MonoBehaviour
{
    public string discription;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnMouseOver()
    {
        GameObject.Find("描述样例").GetComponent<Text>().text = discription;
    }

}
