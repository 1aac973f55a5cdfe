using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Maps a 0 to 100 slider onto the 0 to 1 global listener volume.
/// </summary>
public class 音量控制 : MonoBehaviour
{
    public Slider volun;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void changevolun()
    {
        AudioListener.volume = volun.value / 100f;
    }
}
