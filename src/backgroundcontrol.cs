using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Sets the background sprite; a is 1-based.
/// </summary>
public class backgroundcontrol : MonoBehaviour
{
    public List<Sprite> images;
    public int a;

    public bool random;
    // Start is called before the first frame update
    void Start()
    {
        if(random)
        {
            // Random.Range with ints excludes the top, giving 1 to images.Count.
            a = Random.Range(1, images.Count + 1);
        }
        change(a);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void change(int a)
    {
        // Only the upper bound is checked; a must also be at least 1.
        if(a<images.Count+1)
        {
            gameObject.GetComponent<Image>().sprite = images[a - 1];
        }
    }
}
