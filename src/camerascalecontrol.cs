/*
 * Mouse-wheel zoom that moves an orthographic camera's size between about 20 and 40, at sensitive
 * units per second.
 */
using UnityEngine;

public class camerascalecontrol : MonoBehaviour
{

    public Camera camera;

    public float sensitive;
    // Use this for initialization
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetAxis("Mouse ScrollWheel") <0)
        {
            // The bound is checked before the step, so the size can end slightly below 20 or above
            // 40 by one frame's change.
            if (camera.orthographicSize <= 20)
            {
                return;
            }

            camera.orthographicSize -= sensitive * Time.deltaTime;
           
        }
        if (Input.GetAxis("Mouse ScrollWheel")> 0)
        {
            if (camera.orthographicSize >= 40)
            {
                return;
            }
            camera.orthographicSize +=  sensitive * Time.deltaTime;
        }
    }
}
