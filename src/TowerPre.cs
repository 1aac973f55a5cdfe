/*
 * Gates a tower purchase on shared energy: while the archer is inactive, each frame enables the
 * button only when cost is at most the defensecontrol energy; bought swaps the button and preview
 * for the archer.
 */
using UnityEngine;
using UnityEngine.UI;
public class TowerPre : MonoBehaviour
{
    public GameObject defensecontrol;
    public int cost;
    public Button Button;
    public GameObject archer;
    public GameObject preObject;
    public Text text;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if(!archer.activeSelf)
        {
            if (cost > defensecontrol.GetComponent<defensecontrol>().energy)
            {
                Button.enabled = false;

            }
            else
            {
                Button.enabled = true;
            }
        }
        text.text = cost + "";
        
    }
    public void bought()
    {
        Button.gameObject.SetActive(false);
        archer.SetActive(true);
        // The negative cost lowers energy and pushes the new values to the state display at once.
        defensecontrol.GetComponent<defensecontrol>().enerchange(-cost);
        preObject.SetActive(false);
    }
}
