using UnityEngine;
using UnityEngine.UI;
//Slide
public class Slide : MonoBehaviour {
	Image Filler;
	public Slider slider;
	// Use this for initialization
	void Start () {
		Filler = GetComponent<Image>();
	}
	
	void Update () {
		// The slider value is used directly as the fill fraction, whose full range is 0 to 1.
		Filler.fillAmount=slider.value;
	}
}
