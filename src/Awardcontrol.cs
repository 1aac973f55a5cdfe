using UnityEngine;

public class Awardcontrol : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Removes this object; meant for a UI event.
    /// </summary>
    public void destroy()
    {
        Object.Destroy(gameObject);
    }
}
