using UnityEngine;
using UnityEngine.SceneManagement;
public enum ButtonTypes
{
    NotDefined,
    Previous,
    Next
}
public delegate void FindPath();
/// <summary>
/// Resets speed to 1 before leaving, so a pause or fast-forward does not carry into the next scene.
/// </summary>
public class 跳转控制 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void failgo()
    {
        Time.timeScale = 1;
        GameObject.Find("Data").GetComponent<Datacontrol>().backgo();
    }
    public void wingo()
    {
        Time.timeScale = 1;
        GameObject.Find("Data").GetComponent<Datacontrol>().backgo();
    }
}
