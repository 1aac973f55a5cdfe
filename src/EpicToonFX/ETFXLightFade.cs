/*
 * Fades the Light on this object linearly from its starting intensity toward zero over life
 * seconds, and removes the Light once it reaches zero when killAfterLife is set.
 */
using UnityEngine;

namespace EpicToonFX
{
	public class ETFXLightFade : MonoBehaviour
	{
		private Light li;
		[Header("Seconds to dim the light")]
		public float life = 0.2f;
		public bool killAfterLife = true;
		private float initIntensity;
		// Use this for initialization
		void Start ()
		{
			if(gameObject.GetComponent<Light>())
			{
				li=gameObject.GetComponent<Light>();
				initIntensity=li.intensity;
			}
			else
				print("No light object found on "+gameObject.name);
		}
		
		// Update is called once per frame
		void Update ()
		{
			if(gameObject.GetComponent<Light>())
			{
				// With intensity 2, life 0.2 and deltaTime 0.02, the light loses 0.2 per frame and
				// reaches zero after ten frames.
				li.intensity-=initIntensity*(Time.deltaTime/life);
				if(killAfterLife && li.intensity<=0)
				{
					Destroy(gameObject.GetComponent<Light>());
				}
			}
		}
	}
}
