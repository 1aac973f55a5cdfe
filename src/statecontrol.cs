/*
 * Shows san and energy as truncated integers and picks a face sprite, label and colour from san;
 * Update refreshes from defensecontrol every frame, and defensecontrol also calls adjust directly
 * after changes.
 */
using UnityEngine;
using UnityEngine.UI;
public class statecontrol : MonoBehaviour
{
    public GameObject defensecontrol;
    public Sprite Laught;
    public Sprite Normal;
    public Sprite Sad;
    public Sprite Yell;
    public Text San;
    public Text Energy;
    public Text state;
    public Image show;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        adjust(defensecontrol.GetComponent<defensecontrol>().san,defensecontrol.GetComponent<defensecontrol>().energy);
    }
    public void adjust(float san,float energy)
    {
        San.text = "san值剩余：" + (int)san;
        Energy.text = "剩余精力：" + (int)energy;
        // Bands are checked top down at 75, 50, 25 and 0; san below 0 matches none, so sprite,
        // label and colour keep their last values.
        if (san >= 75) { show.sprite = Laught;state.text = "良好";state.color = new Color(75f/255f,1f,75f/255f);}

        else if (san >= 50) { show.sprite = Normal;state.text = "正常"; state.color = new Color(1f, 1f, 1f); }
        else if (san >= 25) { show.sprite = Sad;state.text = "危险"; state.color = new Color(1f,182f/255f, 0); }
        else if (san >= 0) { show.sprite = Yell;state.text = "濒死"; state.color = new Color(1f, 0, 0); }

    }
}
