using UnityEngine;

/// <summary>
/// Shows a linked object only while the mouse is over this one.
/// </summary>
public class enterAndshow : MonoBehaviour
{
    public GameObject thingstoshow;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnMouseEnter()
    {
        thingstoshow.SetActive(true);
    }
    private void OnMouseExit()
    {
        thingstoshow.SetActive(false);
    }
}
