/*
 * Keeps a vertical UI container sized to its children and adds or removes children cloned from
 * sample. Update recomputes the height every frame, so build and the destroy methods only change
 * the child list and the resize follows on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;
public class 视图大小管理 : MonoBehaviour
{
    public GameObject sample;
    public float k;
    GameObject temp;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
        // Height starts at 20 and adds each child's height plus 5 of spacing; two children 30 tall
        // give 20 + 35 + 35 = 90.
        k = 20;
        for (int a = 0; a < gameObject.transform.childCount; a++)
        {
            k = k + gameObject.transform.GetChild(a).GetComponent<RectTransform>().rect.size.y + 5;
        }
        gameObject.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, k);
    }
    public GameObject build()
    {
        GameObject temp = Instantiate(sample);
        temp.transform.SetParent(gameObject.transform);
        temp.transform.localPosition = new Vector3(temp.transform.position.x, temp.transform.position.y, 0);
        temp.transform.localScale = new Vector3(1, 1f, 1);
        this.temp = temp;
        return temp;
    }
    public void destroy()
    {

        Destroy(gameObject.transform.GetChild(gameObject.transform.childCount - 1).gameObject);
    }
    public void destroyall()
    {
        for(int a=0;a<gameObject.transform.childCount;a++)
        {
            Destroy(gameObject.transform.GetChild(a).gameObject);
        }
    }
}
