using UnityEngine;

/// <summary>
/// Applies one change to san, energy and base health, inteval seconds after Start.
/// </summary>
public class towerfunction : MonoBehaviour
{
    public defensecontrol defensecontrol;
    public float sanchange;
    public float energychange;
    public int healnumber;
    public float inteval;
    // Start is called before the first frame update
    void Start()
    {
        // Invoke runs once; this is not a repeating timer.
        Invoke("change", inteval);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void change()
    {
        defensecontrol.san = defensecontrol.san+sanchange;
        defensecontrol.energy = defensecontrol.energy+energychange;
        // Heals the object named "自己", which must exist with creaturecontrol.
        GameObject.Find("自己").GetComponent<creaturecontrol>().heal(healnumber);
    }
}
