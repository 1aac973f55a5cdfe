using UnityEngine;

/// <summary>
/// Destroys its object t seconds of scaled time after Start.
/// </summary>
public class 可控计时器 : MonoBehaviour
{
    public float t;
    float t1;
    // Start is called before the first frame update
    void Start()
    {
        t1 = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        if(Time.time-t1>t)
        {
            Destroy(this.gameObject);
        }
    }
}
