using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Mirrors the slider value into this text every frame.
/// </summary>
public class 滑动条绑定文字 : MonoBehaviour
{
    public GameObject slider;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        gameObject.GetComponent<Text>().text =  slider.GetComponent<Slider>().value+"";
    }
}
