using UnityEngine;
using UnityEngine.UI;
//Togglescript
public class Togglescript : MonoBehaviour {
	private Toggle toggle;
	public GameObject Slider;
	// Use this for initialization
	void Start () {
		toggle = GetComponent<Toggle>();
	}
	
	// Update is called once per frame
	void Update () {
		// This is re-applied every frame, so the slider is hidden exactly while the toggle is on.
		if (toggle.isOn){
			Slider.SetActive(false);
		}
		else
			Slider.SetActive(true);
	}
}
