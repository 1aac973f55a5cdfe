/*
 * Keeps the player's Person, lessons and majors in memory and stores each one as a BinaryFormatter
 * file under Application.dataPath/Resources, in a folder per type, named after the object's name
 * field. Start loads the saved Person, or creates and saves a random one when none exists, keeps
 * this object alive across scene loads, and writes a sample major. backgo renames this object
 * "ReData", advances the semester, saves, and loads the "normal" scene. Update then picks up any
 * "ReData" object, takes its Person and hands it to simcontrol. autoMoob fills a lesson's Moob
 * list by difficulty, and each higher level also includes the lower ones.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
//Datacontrol
public class Datacontrol : MonoBehaviour
{
    public List<Lesson> lessons;
    public simcontrol simcontrol;
    public List<major> majors;
    public Person person;
    public List<Moob> moobs;
    public int area;
    void Start()
    {
        // getperson runs before DontDestroyOnLoad; when no Person file exists it goes through
        // example, which writes simcontrol.person, so simcontrol must already be assigned by then.
        person = getperson();
        DontDestroyOnLoad(gameObject);
        sample1();
    }
    /// <summary>
    /// Each of the five stats uses the int overload Random.Range(30,80), so it falls between 30 and
    /// 79; semester starts at 0, and the Person is stored in the field, given to simcontrol and
    /// saved before it is returned.
    /// </summary>
    Person example()
    {
        person = new Person();
        person.beauty = Random.Range(30,80);
        person.intelli = Random.Range(30,80);
        person.name = "张小明";
        person.social = Random.Range(30,80);
        person.specialAbility = Random.Range(30,80);
        person.san = Random.Range(30,80);
        person.semester = 0;
        simcontrol.person = person;
        save(person);
        return person;
    }
    /// <summary>
    /// Builds one Lesson with the six-argument constructor and an addition text, then fills its
    /// Moobs through autoMoob at difficulty 3.
    /// </summary>
    void sample()
    {
        Lesson lsample = new Lesson();
        autoMoob(new Lesson("dsaa",
            2, "★★★★★", "必修", "老教授", "第二百五教学楼"
        ){ addition = "学长们说这门课非常恐怖" }, 3);
    }
    /// <summary>
    /// save uses FileMode.Create, so every Start overwrites the same Major file with these three
    /// Moob entries.
    /// </summary>
    void sample1()
    {
        major math = new major();
        List<Moob> ll = new List<Moob>();
        Moob tmp = new Moob(0, 3, 80, 4.0f, 30, 5, "普通学生");
        ll.Add(tmp);
        tmp = new Moob(1, 6, 140, 4.0f, 30, 15, "超级学霸");
        ll.Add(tmp); tmp = new Moob(7, 7, 50, 4.0f, 30, 15, "秃头·程序员");
        ll.Add(tmp);
        math.name = "数学系";
        math.moobs = ll;
        save(math);
    }
	
	// Update is called once per frame
	void Update () {
        // When no "ReData" object exists, d is null and the exception is swallowed by the empty
        // catch, so the body takes effect only on frames that find one.
        try {
            GameObject d = GameObject.Find("ReData");
            person = d.GetComponent<Datacontrol>().person;
            // Destroying the carrier after copying its Person stops later frames from finding it
            // again.
            Destroy(d);
            // Together with backgo this adds five semesters: a Person at semester 2 is saved as 3
            // by backgo and reaches 7 here.
            person.semester += 4;
            Debug.LogError(person.semester);
            simcontrol.person = person;
            Debug.LogError(simcontrol.person.semester);
            simcontrol.GetComponent<simcontrol>().initial(person);
        }
        catch { }
	}
    public void go()
    {
        SceneManager.LoadScene("DefendScene");
    }
    /// <summary>
    /// The rename lets Update find this object by name after the scene change; the Person is saved
    /// before the scene loads.
    /// </summary>
    public void backgo()
    {
        gameObject.name = "ReData";
        person.semester++;
        save(person);
        SceneManager.LoadScene("normal");
        Destroy(gameObject);
    }
    /// <summary>
    /// All three save overloads write to &lt;folder&gt;/&lt;name&gt;.bin with FileMode.Create, so
    /// objects with the same name overwrite one file. The folder must already exist, because only
    /// the get methods create it.
    /// </summary>
    public void save(Lesson p)
    {
        string path = Application.dataPath;
        path = path + "/Resources/Lesson/";
        FileStream fileStream = new FileStream(path + p.name + ".bin", FileMode.Create);
        // 创建二进制格式化对象
        BinaryFormatter formatter = new BinaryFormatter();
        // 使用formatter的Serialize方法来序列化，并写入到fileStream中
        formatter.Serialize(fileStream, p);
        // 记得关闭fileStream
        fileStream.Close();
    }
    public void save(major p)
    {
        string path = Application.dataPath;
        path = path + "/Resources/Major/";
        FileStream fileStream = new FileStream(path + p.name + ".bin", FileMode.Create);
        // 创建二进制格式化对象
        BinaryFormatter formatter = new BinaryFormatter();
        // 使用formatter的Serialize方法来序列化，并写入到fileStream中
        formatter.Serialize(fileStream, p);
        // 记得关闭fileStream
        fileStream.Close();
    }
    public void save(Person p)
    {
        string path = Application.dataPath;
        path = path + "/Resources/Person/";
        FileStream fileStream = new FileStream(path + p.name + ".bin", FileMode.Create);
        // 创建二进制格式化对象
        BinaryFormatter formatter = new BinaryFormatter();
        // 使用formatter的Serialize方法来序列化，并写入到fileStream中
        formatter.Serialize(fileStream, p);
        // 记得关闭fileStream
        fileStream.Close();
    }
    /// <summary>
    /// Replaces lessons with a fresh list and adds one deserialized Lesson per .bin file; an empty
    /// folder yields an empty list.
    /// </summary>
    public List<Lesson> getLesson()
    {
        lessons = new List<Lesson>();
        string path = Application.dataPath;
        path = path + "/Resources/Lesson/";
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
        string[] filenames;
        filenames = Directory.GetFiles(path, "*.bin");
        foreach (string read in filenames)
        {
            using FileStream fileStream = new FileStream(read, FileMode.Open);
            // 创建二进制格式化对象
            BinaryFormatter formatter = new BinaryFormatter();
            lessons.Add((Lesson)formatter.Deserialize(fileStream));
            // 记得关闭fileStream
            fileStream.Close();
        }
        return lessons;
    }
    /// <summary>
    /// With several Person files, each deserialization overwrites p, so the file that
    /// Directory.GetFiles returns last is the one kept.
    /// </summary>
    public Person getperson()
    {

        Person p = new Person();
        string path = Application.dataPath;
        path = path + "/Resources/Person/";
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
        string[] filenames;
        filenames = Directory.GetFiles(path, "*.bin");
        if(filenames.Length<=0)
        {
           return example();
        }
        foreach (string read in filenames)
        {
            using FileStream fileStream = new FileStream(read, FileMode.Open);
            // 创建二进制格式化对象
            BinaryFormatter formatter = new BinaryFormatter();
            p = (Person)formatter.Deserialize(fileStream);
            // 记得关闭fileStream
            fileStream.Close();
        }
        return p;
    }
    /// <summary>
    /// Fills the majors field rather than returning the list; an empty folder leaves it empty.
    /// </summary>
    public void getmajor()
    {
        majors = new List<major>();
        string path = Application.dataPath;
        path = path + "/Resources/Major/";
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
        string[] filenames;
        filenames = Directory.GetFiles(path, "*.bin");
        foreach (string read in filenames)
        {
            using FileStream fileStream = new FileStream(read, FileMode.Open);
            // 创建二进制格式化对象
            BinaryFormatter formatter = new BinaryFormatter();
            majors.Add((major)formatter.Deserialize(fileStream));
            // 记得关闭fileStream
            fileStream.Close();
        }
    }
    /// <summary>
    /// Difficulty 1 adds two Moobs at the mid-term (8) and final (16) positions. Difficulty 2 also
    /// adds the 1 set, and 3 also adds the 2 set. Any other value adds nothing.
    /// </summary>
    public static void autoMoob(Lesson lesson, int difficulty)
    {
        if (difficulty == 1)
        {
            lesson.Moobs.Add(new Moob("火法师", 10, 200, 8, "期中考试"));
            lesson.Moobs.Add(new Moob("火法师", 10, 200, 16, "期末考试"));
        }
        else if (difficulty == 2)
        {
            // i starts at 1 to 3 and grows by 1 to 3 while it is at most 16; a Moob at i=5 gets
            // 30+5*10=80 as its third argument.
            for (int i = Random.Range(1, 4); i <= 16; i += Random.Range(1, 4))
            {
                string a = "骷髅";
                // Random.Range(1,100) yields 1 to 99, so the second name wins for 51 to 99, which
                // is 49 of 99 draws.
                if (Random.Range(1, 100) > 50) a = "飞眼怪";
                lesson.Moobs.Add(new Moob(a, 30, 30 + i * 10, i, "作业抽查"));
            }
            autoMoob(lesson, 1);
        }
        else if (difficulty == 3)
        {
            // Adds 16 pairs, 32 Moobs in all; the third argument runs from 130 to 280.
            for (int i = 1; i <= 16; i++)
            {
                lesson.Moobs.Add(new Moob("哥布林", 20, 120 + i * 10, 8, "quiz"));
                lesson.Moobs.Add(new Moob("哥布林", 20, 120 + i * 10, 8, "学业压力"));
            }
            autoMoob(lesson, 2);
        }
    }
}

[SerializeField]
[System.Serializable]
public class Person // 学生
{//学生的属性有：
    public string name; // 姓名
    public int specialAbility; // 专长
    public int beauty; // 颜值
    public int intelli; // 智力
    public int san; // 精神稳定性 SAN 值
    public int social; // 社交能力
    public int semester;// 学期
    public int requiredCredit;// 通识必修
    public int chooseCredit;// 提升性选修
    public int requiredNeed;// 通识需求
    public int chooseNeed;// 提升性需求
    public List<Lesson> lessons;// 课程表
    public int[] lessonMsg;// 课程情况
    /// <summary>
    /// Gives each Person built in code a 500-slot lessonMsg and an empty lesson list, so neither
    /// starts null.
    /// </summary>
    public Person(){
        lessonMsg = new int[500];
        lessons = new List<Lesson>();
    }
}
