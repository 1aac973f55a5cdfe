/*
 * Cooldown button for one skill: it charges by elapsed seconds, shows the remaining charge on the
 * image fill, and enables the button once charged. A click hands the skill's effect to
 * mousecontrol, which later calls refresh to start charging again.
 */
using UnityEngine;
using UnityEngine.UI;

public class skillcontrol : MonoBehaviour {

    public GameObject effect;


    public GameObject mousecontrol;

    public Skill skill;

    public Image image;

    public float energy;

    public float timeflag ;

    public int cost;
    // Use this for initialization
    void Start()
    {


        timeflag = Time.time;

        // The cost field serves as both influence and cooldown, so a cost of 5 means 5 seconds to
        // charge.
        var skill = new Skill(cost, cost);

        loadskill(skill);


    }

        public void loadskill(Skill skill)
    {
        this.skill = skill;
    }
	
	// Update is called once per frame
	void Update () {

        // The fill is set before this frame's time is added. It runs from 1 down to 0, and below 0
        // as energy keeps growing past the cooldown.
        image.fillAmount = 1- energy / skill.cooldown;

        energy += Time.time - timeflag;
        timeflag  = Time.time;

        if (energy>=skill.cooldown)
        {
            gameObject.GetComponent<Button>().interactable = true;
        }
        else
        {
            gameObject.GetComponent<Button>().interactable = false;
        }
        
	}

    public void refresh()
    {
        energy = 0;
        timeflag = Time.time;
    }

    public void use()
    {
        mousecontrol.GetComponent<mousecontrol>().effect = effect;

        Cursor.visible = false;
      
    }
    
    
}
