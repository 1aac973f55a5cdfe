/*
 * One talent button with a level and a cap: hovering shows its description and a level/limit
 * readout, and clicking spends a point from the shared talentcontrol. Until loadlevel runs both
 * values are 0, so checkenable would disable the button.
 */
using UnityEngine;
using UnityEngine.UI;
public class talentshow : MonoBehaviour
{
    public Text info;
    public string text;
    public GameObject talentcontrol;
    int level;
    int limitlevel;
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
        info.text = text;
        buildlevel();
        gameObject.transform.Find("上限显示").gameObject.SetActive(true);

    }
    private void OnMouseExit()
    {
        info.text = "";
        gameObject.transform.Find("上限显示").gameObject.SetActive(false);
    }
    public void loadlevel(int level,int limitlevel)
    {
        this.level = level;
        this.limitlevel = limitlevel;
        checkenable();

    }
    void buildlevel()
    {
        gameObject.transform.Find("上限显示").Find("Text").GetComponent<Text>().text = level + "/" + limitlevel;
    }
    public void checkenable()
    {
        // Disabled when the cap is reached or no points remain; only the out-of-points case dims
        // the image to alpha 100, and the enable branch leaves the colour as it is.
        if(level>=limitlevel||talentcontrol.GetComponent<talentcontrol>().LeftPoint<=0)
        {
            gameObject.GetComponent<Button>().enabled = false;
            if(level<limitlevel)
            gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 100);
        }
        else
        {
            gameObject.GetComponent<Button>().enabled = true;
        }
    }
    public void click()
    {
        if(talentcontrol.GetComponent<talentcontrol>().LeftPoint>0)
        {
            talentcontrol.GetComponent<talentcontrol>().LeftPoint--;
            talentcontrol.GetComponent<talentcontrol>().UsedPoint++;
            level++;
            // After a point moves from left to used, talentcontrol.checkenableall handles the
            // recheck.
            talentcontrol.GetComponent<talentcontrol>().checkenableall();
        }
        buildlevel();
        
    }
}
