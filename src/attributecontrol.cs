/*
 * Mirrors a Person's five attributes onto five sliders.
 */
using UnityEngine;
using UnityEngine.UI;

public class attributecontrol : MonoBehaviour {

    public GameObject simcontrol;
    // Use this for initialization
    void Start () {
		
	}

    public Slider 专业水平;

    public Slider 魅力;

    public Slider 人脉;

    public Slider 智力;

    public Slider san;

    // Update is called once per frame
    void Update () {
	}

    /// <summary>
    /// simcontrol calls this every frame, so the sliders follow the person live and any drag by the
    /// player is overwritten on the next frame. The Slider clamps values that fall outside its
    /// range.
    /// </summary>
    public void load(Person person)
    {
        专业水平.value = person.specialAbility;
        魅力.value = person.beauty;
        人脉.value = person.social;
        智力.value = person.intelli;
        san.value = person.san;
    }
}
