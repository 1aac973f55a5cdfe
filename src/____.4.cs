using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Cycles through stored strings; change accepts positive steps only, since % of a negative gives a
/// negative index.
/// </summary>
public class 文字切换 : MonoBehaviour
{
    public List<string> 文字储存;
    public int r = 0;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        gameObject.GetComponent<Text>().text = 文字储存[r];
    }
    public void change(int t)
    {
        r = (r + t) % (文字储存.Count);
    }
}
