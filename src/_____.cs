using UnityEngine;

/// <summary>
/// Gives one push at start and then points forward against the velocity.
/// </summary>
public class 抛物线测试 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // A single impulse; gravity on the Rigidbody2D forms the arc.
        gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(100, 100));
    }
    
    // Update is called once per frame
    void Update()
    {
        gameObject.GetComponent<Transform>().forward = new Vector3((-gameObject.GetComponent<Rigidbody2D>().velocity.x), (-gameObject.GetComponent<Rigidbody2D>().velocity.y));
    }
}
