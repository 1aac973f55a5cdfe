/*
 * Drives an attacking unit: collisions with creatures of another group set or replace its target,
 * exits clear it, Update sets the animator's enable flag from whether a target exists, and shoot
 * damages the target. Empty catches swallow errors from objects lacking creaturecontrol.
 */
using UnityEngine;
using UnityEngine.UI;

public class defendercontrol : MonoBehaviour
{
    public GameObject target;
    bool enable;
    public int damage;
    public int upperdamage;
    public int vertigochance;
    public int idleturn;
    public float speed;
    public int group;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        if (target == null)
        {
            gameObject.GetComponent<Animator>().SetBool("enable", false);
        }
        else { gameObject.GetComponent<Animator>().SetBool("enable", true); }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        try
        {
            if (target==null)
            {
                // With no target, a creature of another group is taken only if its reported health
                // is zero or above.
                if(collision.gameObject.GetComponent<creaturecontrol>().showHealth()>=0&& collision.gameObject.GetComponent<creaturecontrol>().group!=group)
                {
                    target = collision.gameObject;
                }
                
            }
            else if(Vector3.Distance(transform.position,target.transform.position)>Vector3.Distance(transform.position,collision.gameObject.transform.position))
            {
                // An existing target is replaced only by a closer creature of another group;
                // health is not checked on this path.
                if (collision.gameObject.GetComponent<creaturecontrol>().group != group)
                {
                    target = collision.gameObject;
                }
            }
        }
        catch { }
    }
    public void setspeed()
    {
        gameObject.GetComponent<Animator>().speed = speed;
    }
    private void OnCollisionExit2D(Collision2D collision)
    {
        try
        {
            if(collision.gameObject.Equals(target))
            {
                target = null;
            }
        }
        catch { }
    }
    void check()
    {
        if(target.GetComponent<creaturecontrol>().showHealth()<=0)
        {
            target = null;
        }
    }
    /// <summary>
    /// Each call sets animator speed to 2 through setspeed, switches damage to upperdamage and
    /// grows the scale by another 10%.
    /// </summary>
    public void up()
    {
        speed = 2f;
        setspeed();
        damage = upperdamage;
        gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x*1.1f, gameObject.transform.localScale.y * 1.1f, gameObject.transform.localScale.z*1.1f);
    }
    public void shoot()
    {
        try
        {
            target.GetComponent<creaturecontrol>().Takehit(damage);
            // Random.Range(0,100) yields 0 to 99, so vertigochance 30 stuns on about 30 of every
            // 100 shots.
            if(vertigochance>Random.Range(0,100))
            {
                target.GetComponent<creaturecontrol>().toIdle(idleturn);
            }
        }
        catch {  }

    }
    public void active()
    {
        enable = true;
    }
}
