/*
 * Drags the object with the mouse: the press coroutine keeps moving it after the cursor until the
 * left button is released.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class clickmove : MonoBehaviour
{
    public Vector3 position;
    public Vector3 position1;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }
    IEnumerator OnMouseDown()
    {
        Vector3 ScreenSpace = Camera.main.WorldToScreenPoint(transform.position);
        // The offset between the object and the cursor's world point at press time keeps the grab
        // point fixed, and reusing the object's screen depth keeps it on the same plane.
        Vector3 offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, ScreenSpace.z));
        while (Input.GetMouseButton(0))
        {
            Vector3 curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, ScreenSpace.z);
            Vector3 CurPosition = Camera.main.ScreenToWorldPoint(curScreenSpace) + offset;
            transform.position = CurPosition;
            yield return new WaitForFixedUpdate();
        }
    }
}
