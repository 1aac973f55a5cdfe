/*
 * Runs a defense match: Start builds a timed spawn queue from the Data object's lessons, shows the
 * tower layout for its area and loads the player and boss creatures. Update spawns queued units as
 * their appeartime passes, regenerates energy at 2 per second, and when the player's or boss's
 * health reaches zero shows the loss or win panel and deactivates the object named defensecontrol.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class defensecontrol : MonoBehaviour
{
    public GameObject 武士;
    public GameObject 哥布林;
    public GameObject 国王;
    public GameObject 飞眼怪;
    public GameObject 骷髅;
    public GameObject 火法师;
    public List<GameObject> moobList;
    public GameObject Award;
    public GameObject statecontrol;
    /// <summary>
    /// Waypoint transforms shared with every spawned creature; index 1 is the queued-spawn point
    /// and the group-based build uses the group number as the index.
    /// </summary>
    public Transform[] Dess;
    int locate;
    float t;
    public float san;
    public float energy;
    public GameObject you;
    public GameObject boss;
    /// <summary>
    /// Spawn queue ordered by appeartime; Update and put consume it from the front.
    /// </summary>
    public List<Moob> Moobs;
    public List<Moob>[] moobstore;
    public buttoncontrol Moob1;
    public buttoncontrol Moob2;
    public buttoncontrol Moob3;
    public float exchange;
    public GameObject win;
    public GameObject loss;

    void Start()
    {
        t = Time.time;

        getmoobs(GameObject.Find("Data").GetComponent<Datacontrol>().lessons);
        buildinginit(GameObject.Find("Data").GetComponent<Datacontrol>().area);
        // Queued units move at a quarter of their speed and get fixed range 6 and damage 6; these
        // are the same Moob objects held by the Data object's lessons, so those change too.
        for (int a = 0; a < Moobs.Count; a++) { Moobs[a].speed = Moobs[a].speed / 4;Moobs[a].range = 6;Moobs[a].damage = 6; }
        example3();

        Datacontrol d = GameObject.Find("Data").GetComponent<Datacontrol>();
        // Expects the Data object's moobs to hold at least three entries, one per button.
        Moob1.load(d.moobs[0]);
        Moob2.load(d.moobs[1]);
        Moob3.load(d.moobs[2]);
    }

    void buildinginit(int r)
    {
        if (r == 0) { GameObject.Find("towercontrol").transform.Find("荔园版本").gameObject.SetActive(true); }
        else if (r == 1) { GameObject.Find("towercontrol").transform.Find("湖畔版本").gameObject.SetActive(true); }
        else if (r == 2) { GameObject.Find("towercontrol").transform.Find("欣园版本").gameObject.SetActive(true); }
    }
    void example3()
    {
        Moob a = new Moob("?", 0, 600, 0, 20);
        a.damage = 15;
        you.GetComponent<creaturecontrol>().load(a);
        a = new Moob("?", 0, 900, 0, 20);
        a.damage = 30;
        boss.GetComponent<creaturecontrol>().load(a);
    }
    void Update()
    {
        // At most one unit spawns per frame, so units due at the same moment come out on
        // consecutive frames.
        if (Moobs.Count>0&&Time.time - t > Moobs[0].appeartime)
        {
            build(Moobs[0].model, Moobs[0]);
            Moobs.RemoveAt(0);
        }
        energy += 2*Time.deltaTime;
        ///----------输掉的判定
        Moob m = you.GetComponent<creaturecontrol>().Moob;
        // The activeSelf check keeps the loss handling from repeating while health stays at or
        // below zero.
        if(m.health<=0)
        {
            if (!loss.activeSelf)
            {
                loss.SetActive(true);
                stop();
            }
        }
        m = boss.GetComponent<creaturecontrol>().Moob;
        if (m.health <= 0)
        {
            if (!win.activeSelf)
            {
                win.SetActive(true);
                // On a win the result screen is built from the Data object's lessons before stop
                // runs.
                gameObject.GetComponent<resultcontrol>().build(GameObject.Find("Data").GetComponent<Datacontrol>().lessons);
                stop();
            }
        }
    }
    void stop()
    {
        GameObject a = GameObject.Find("defensecontrol");
        a.SetActive(false);
    }

    /// <summary>
    /// Both change methods push the new san and energy to statecontrol immediately instead of
    /// waiting for its next Update.
    /// </summary>
    public void sanchange(int num)
    {
        san = san + num;
        statecontrol.GetComponent<statecontrol>().adjust(san, energy);
    }
    public void enerchange(int num)
    {
        energy = energy + num;
        statecontrol.GetComponent<statecontrol>().adjust(san, energy);
    }
    public void build(string name, Moob moob)
    {
        // Name-based spawn: an unmatched name creates nothing, and each match goes to the group-1
        // setup in initial.
        if (name.Equals("武士")) { GameObject temp = Instantiate(武士); initial(temp, moob); }
        else if (name.Equals("哥布林")) { GameObject temp = Instantiate(哥布林); initial(temp, moob); }
        else if (name.Equals("国王")) { GameObject temp = Instantiate(国王); initial(temp, moob); }
        else if (name.Equals("飞眼怪")) { GameObject temp = Instantiate(飞眼怪); initial(temp, moob); }
        else if (name.Equals("骷髅")) { GameObject temp = Instantiate(骷髅); initial(temp, moob); }
        else if (name.Equals("火法师")) { GameObject temp = Instantiate(火法师); initial(temp, moob); }

    }
    public void build(int type,Moob moob,int group)
    {
        // Index-based spawn: type selects a prefab from moobList and the unit starts at
        // Dess[group].
        GameObject temp = Instantiate(moobList[type]);initial(temp, moob, group);
    }

    void initial(GameObject temp, Moob moob)
    {
        temp.transform.position = Dess[1].position;
        
        positionchange(temp);
        temp.GetComponent<creaturecontrol>().Dess = Dess;
        temp.transform.SetParent(gameObject.transform);
        // Negative x mirrors the unit horizontally; with exchange 0.5 the scale is (-50, 50, 50).
        temp.transform.localScale = new Vector3(-100 * exchange, 100 * exchange, 100 * exchange);
        temp.GetComponent<creaturecontrol>().defensecontrol = gameObject;
        temp.GetComponent<creaturecontrol>().load(moob);
        temp.GetComponent<creaturecontrol>().group = 1;


        // The name child under "血条" must exist on every prefab; a missing name shows as none.
        if(moob.name?.Length > 0)
        {
            temp.transform.Find("血条").Find("name").GetComponent<Text>().text = moob.name;
        }
        else
        {
            temp.transform.Find("血条").Find("name").GetComponent<Text>().text = "";
        }
    }
    /// <summary>
    /// Unlike the name-based setup, this overload leaves creaturecontrol.group as loaded and uses a
    /// 60-based scale with z also negated.
    /// </summary>
    void initial(GameObject temp, Moob moob,int group)
    {
        temp.transform.position =   Dess[group].position;
        positionchange(temp);
        temp.GetComponent<creaturecontrol>().Dess = Dess;
        temp.transform.SetParent(gameObject.transform);
        temp.transform.localScale = new Vector3(-60*exchange, 60* exchange, -60* exchange);
        temp.GetComponent<creaturecontrol>().defensecontrol = gameObject;
        temp.GetComponent<creaturecontrol>().load(moob);

        if (moob.name?.Length > 0)
        {
            temp.transform.Find("血条").Find("name").GetComponent<Text>().text = moob.name;
        }
        else
        {
            temp.transform.Find("血条").Find("name").GetComponent<Text>().text = "";
        }
    }

    void positionchange(GameObject temp)
    {
        temp.transform.position = new Vector3(temp.transform.position.x+Random.Range(-5f,5f), temp.transform.position.y + Random.Range(-20f, 20f),temp.transform.position.z);
    }
    public void example()
    {
        energy = 90;
        build("飞眼怪",new Moob(30,110));
        build("火法师", new Moob(20, 80));
        build("骷髅", new Moob(8, 50));
    }
    public void example2()
    {
        energy = 90;
        Moobs = new List<Moob>();
        for(int a=0;a<20;a++)
        {
            Moobs.Add(new Moob("飞眼怪", 30, 100));
        }
        for (int i = 0; i < 10; i++)
        {
            Moobs.Add(new Moob("火法师", 10, 100));
        }
    }
    /// <summary>
    /// Spawns the front queued unit per call and cancels every pending Invoke on this behaviour
    /// once the queue is empty.
    /// </summary>
    public void put()
    {
        if(Moobs.Count<=0)
        {
            CancelInvoke();
        }
        else
        {
            build(Moobs[0].model, Moobs[0]);
            Moobs.RemoveAt(0); 
        }
    }
    public void Awardshow(int number,GameObject position)
    {
        GameObject temp = Instantiate(Award);
        temp.transform.parent = gameObject.transform;
        temp.transform.localScale = new Vector3(1f, 1f, 1f);
        temp.transform.localPosition = position.transform.localPosition;
        temp.transform.Find("Image").Find("Text").GetComponent<Text>().text = number + " ";
        // For nonzero numbers the popup's world z is then reset to 0; zero returns first and keeps
        // the copied position.
        if(number==0)
        {
            return;
        }
        temp.transform.position = new Vector3(temp.transform.position.x, temp.transform.position.y);
    }
    public void getmoobs(List<Lesson> lessons)
    {
        // Seventeen buckets so rank indexes directly; only ranks 1 to 16 are kept, so bucket 0
        // stays empty.
        moobstore = new List<Moob>[17];
        for (int a=0;a<moobstore.Length;a++)
        {
            moobstore[a] = new List<Moob>();
        }
        for (int i = 0; i < lessons.Count; i++)
        {
            for(int r = 0;r<lessons[i].Moobs.Count;r++)
            {
                int rank = lessons[i].Moobs[r].rank;
                if(rank>0&&rank<17)
                {
                    moobstore[rank].Add(lessons[i].Moobs[r]);
                }
            }
        }
        Moobs = new List<Moob>();
        for(int a=0;a<moobstore.Length;a++)
        {
            for(int b=0;b<moobstore[a].Count;b++)
            {
                // Each rank gets a wave starting at 30*(rank-1) seconds with its units spread over
                // 20 seconds by integer division: rank 2 with 3 units gives 30, 36 and 43.
                moobstore[a][b].appeartime = 30 * (a - 1)+b * 20 / moobstore[a].Count;
                Moobs.Add(moobstore[a][b]);
            }
        }
    }
}
