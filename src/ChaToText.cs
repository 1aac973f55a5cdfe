using UnityEngine;
using UnityEngine.UI;
using System;
//ChaToText
public class ChaToText : MonoBehaviour {
	public InputField text;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void changeText(){
		text.text = gameObject.GetComponent<Slider>().value +String.Empty;
	}
	public void changeslide(){
		// float.Parse throws a FormatException if the field is empty or not a number.
		gameObject.GetComponent<Slider>().value = float.Parse(text.text);
	}
}
