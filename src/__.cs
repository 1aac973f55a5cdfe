using UnityEngine;

/// <summary>
/// Continuous effect while active: energy rises and san falls at the given rates per second.
/// </summary>
public class 熬夜 : MonoBehaviour
{
    public int sanchange;
    public int energychange;
    public defensecontrol defensecontrol;
    // Start is called before the first frame update
    void Start()
    {
        defensecontrol = GameObject.Find("defensecontrol").GetComponent<defensecontrol>();
    }

    // Update is called once per frame
    void Update()
    {
        // Scaled by deltaTime, so the rates follow game speed and stop while paused.
        defensecontrol.energy = defensecontrol.energy + energychange * Time.deltaTime;
        defensecontrol.san = defensecontrol.san -sanchange*Time.deltaTime;
    }
}
