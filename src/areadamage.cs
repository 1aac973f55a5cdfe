using UnityEngine;

/// <summary>
/// Damages only group 1 creatures that touch it; objects without creaturecontrol are skipped by the
/// catch.
/// </summary>
public class areadamage : MonoBehaviour
{
    public int damage;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        try
        {
            if (collision.gameObject.GetComponent<creaturecontrol>().group == 1)
            {
                collision.gameObject.GetComponent<creaturecontrol>().Takehit(damage);
            }
        }
        catch { };
    }
}
