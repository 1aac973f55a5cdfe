using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Escape pauses; back() restores the speed in force before the pause.
/// </summary>
public class 暂停控制 : MonoBehaviour
{
    public GameObject 暂停显示;
    private float timescale;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            // Pressing Escape again while paused does nothing, so the saved timescale is not
            // overwritten by 0.
            if (暂停显示.activeSelf == false)
            {
                暂停显示.SetActive(true);
                timescale = Time.timeScale;
                Time.timeScale = 0;
            }
        }
    }
    public void back()
    {
        暂停显示.SetActive(false);
        Time.timeScale = timescale;
    }
}
