/*
 * Button for buying one kind of unit: each frame it enables itself only while the defensecontrol
 * energy covers the unit's cost. A click builds a fresh copy of the unit and deducts that cost.
 * load or example must run before the first Update, since Update reads moob.cost.
 */
using UnityEngine;
using UnityEngine.UI;

public class buttoncontrol : MonoBehaviour {

    public GameObject defensecontrol;
    public Moob moob;

    public Text name;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if ((defensecontrol.GetComponent<defensecontrol>().energy) < moob.cost)
        {
            gameObject.GetComponent<Button>().interactable = false;
        }
        else
        {

            gameObject.GetComponent<Button>().interactable = true;
        }

	}

    public void load(Moob moob)
    {
        this.moob = moob;
        name.text = moob.name;
    }

    public void use()
    {
        // A separate copy is passed each time so that every built unit gets its own Moob object
        // instead of sharing the template.
        defensecontrol.GetComponent<defensecontrol>().build(moob.type, copy(),0);
        defensecontrol.GetComponent<defensecontrol>().energy -= moob.cost;
    }

    public void example()
    {
        moob = new Moob("test",3, 100, 2, 4f);
        moob.type = 1;
        moob.damage = 3;
        moob.cost = 80;
    }

    Moob copy()
    {
        // Rebuilt through the constructor, so model is "test", Maxhealth equals health and
        // Rewarded is recomputed from speed and health; the other fields are copied afterwards.
        Moob ans = new Moob("test", moob.speed, moob.health, moob.rank, moob.range);
        ans.damage = moob.damage;
        ans.cost = moob.cost;
        ans.type = moob.type;
        ans.name = moob.name;
        return ans;
    }
}
