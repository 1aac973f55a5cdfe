// The start's scenes: what the engine's scene files would hold, built from plain GameObjects with
// just what the scripts look up or are wired to. Pictures are blank sprites.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the scenes in code; Register only stores each builder under its scene name, and the
/// engine runs that builder in the first frame after LoadScene names the scene.
/// </summary>
public static class Scenes
{
    /// <summary>The layer of the creatures' sight colliders, which don't touch each other.</summary>
    const int SightLayer = 8;

    public static void Register()
    {
        SceneManager.AddScene("normal", Normal);
        SceneManager.AddScene("DefendScene", Defend);
    }

    /// <summary>
    /// A null parent makes a root object; with a parent, the local position is zeroed after
    /// parenting so the child starts exactly on its parent.
    /// </summary>
    static GameObject Make(string name, Transform parent, params Type[] components)
    {
        var g = new GameObject(name, components);
        if (parent != null)
        {
            g.transform.SetParent(parent);
            g.transform.localPosition = Vector3.zero;
        }
        return g;
    }

    /// <summary>
    /// Adds RectTransform ahead of the given components; Row relies on this when it casts transform
    /// to RectTransform.
    /// </summary>
    static GameObject Ui(string name, Transform parent, params Type[] components) =>
        Make(name, parent, components.Prepend(typeof(RectTransform)).ToArray());

    static Text Label(string name, Transform parent, string text = "")
    {
        Text t = Ui(name, parent, typeof(Text)).GetComponent<Text>();
        t.text = text;
        return t;
    }

    /// <summary>
    /// The label child is always named "Text": Program finds button labels through it and Unit
    /// below reads it. A null onClick lets the caller add a listener whose target component is
    /// added later.
    /// </summary>
    static Button MakeButton(string name, Transform parent, string label, UnityAction onClick)
    {
        Button b = Ui(name, parent, typeof(Image), typeof(Button)).GetComponent<Button>();
        Label("Text", b.transform, label);
        if (onClick != null) b.onClick.AddListener(onClick);
        return b;
    }

    /// <summary>
    /// Built as a root with no parent, as rows serve as templates for lists; each given text
    /// becomes an empty child Text named by it.
    /// </summary>
    static GameObject Row(string name, float height, params string[] texts)
    {
        GameObject row = Ui(name, null);
        ((RectTransform)row.transform).SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, height);
        foreach (string t in texts) Label(t, row.transform);
        return row;
    }

    static Image Filled(string name, Transform parent)
    {
        Image image = Ui(name, parent, typeof(Image)).GetComponent<Image>();
        image.type = Image.Type.Filled;
        return image;
    }

    /// <summary>The course screen.</summary>
    static void Normal()
    {
        Transform canvas = Ui("Canvas", null).transform;
        // Data stays a root while simcontrol sits under the canvas; the two get references to each
        // other before any Start runs, since a frame builds the scene before it starts scripts.
        Datacontrol data = Make("Data", null, typeof(Datacontrol)).GetComponent<Datacontrol>();
        simcontrol sim = Make("simcontrol", canvas, typeof(simcontrol)).GetComponent<simcontrol>();
        data.simcontrol = sim;
        sim.Data = data.gameObject;

        // Course row template: lessoncontrol writes its Name and Detail texts, and clicking the
        // row calls lesson.show.
        GameObject row = Row("课程", 30, "Name", "Detail");
        lessoncontrol lesson = row.AddComponent<lessoncontrol>();
        lesson.Name = row.transform.Find("Name").GetComponent<Text>();
        lesson.Detail = row.transform.Find("Detail").GetComponent<Text>();
        row.AddComponent<Image>();
        // If the row is copied with Engine.Clone, this listener is retargeted to the copy's own
        // lessoncontrol, because its target is a component of the row.
        row.AddComponent<Button>().onClick.AddListener(lesson.show);
        row.AsPrefab();
        // Both lists share the row sample and simcontrol and differ only in operate and
        // buildlesson: 已选课程 gets 退课 and false, 可选课程 gets 选课 and true.
        GameObject List(string name, string operate, bool build)
        {
            GameObject list = Ui(name, canvas, typeof(视图大小管理), typeof(lessonListcontrol));
            list.GetComponent<视图大小管理>().sample = row;
            lessonListcontrol control = list.GetComponent<lessonListcontrol>();
            control.operate = operate;
            control.simcontrol = sim.gameObject;
            control.buildlesson = build;
            return list;
        }
        sim.choosedlesson = List("已选课程", "退课", false);
        sim.alterlesson = List("可选课程", "选课", true);

        GameObject info = Ui("课程信息", canvas, typeof(lessoninfocontrol));
        lessoninfocontrol infoControl = info.GetComponent<lessoninfocontrol>();
        infoControl.text = Label("详情", info.transform);
        infoControl.simcontrol = sim.gameObject;
        // The button's label starts empty; sim.op and infoControl.operate are the same Text, so
        // either script sets the label, and a click calls sim.change.
        Button operate = MakeButton("操作", info.transform, "", sim.change);
        sim.op = infoControl.operate = operate.transform.Find("Text").GetComponent<Text>();
        // Deactivated after wiring, so its scripts get neither Start nor Update until something
        // activates it.
        info.SetActive(false);
        sim.lessoninfocontrol = info;

        othercontrol other = Ui("学生信息", canvas, typeof(othercontrol)).GetComponent<othercontrol>();
        other.名称 = Label("名称", other.transform);
        other.年级 = Label("年级", other.transform);
        other.学期 = Label("学期", other.transform);
        sim.othercontrol = other.gameObject;
        attributecontrol stats = Ui("属性", canvas, typeof(attributecontrol)).GetComponent<attributecontrol>();
        stats.simcontrol = sim.gameObject;
        // Sliders run from 0 to 100: minValue keeps its default 0 and Slider clamps value, so
        // setting 130 stores 100.
        Slider Stat(string name)
        {
            Slider s = Ui(name, stats.transform, typeof(Slider)).GetComponent<Slider>();
            s.maxValue = 100;
            return s;
        }
        stats.专业水平 = Stat("专业水平");
        stats.魅力 = Stat("魅力");
        stats.人脉 = Stat("人脉");
        stats.智力 = Stat("智力");
        stats.san = Stat("san");
        sim.attributecontrol = stats.gameObject;
        MakeButton("社交+1", stats.transform, "社交+1", () => sim.socialChange(1));
        MakeButton("智力+1", stats.transform, "智力+1", () => sim.intelliChange(1));
        MakeButton("专长+1", stats.transform, "专长+1", () => sim.specialAbilityChange(1));

        creditinfocontrol credit = Ui("学分", canvas, typeof(creditinfocontrol)).GetComponent<creditinfocontrol>();
        credit.已修必修课 = Label("已修必修课", credit.transform);
        credit.待修必修课 = Label("待修必修课", credit.transform);
        credit.已修选修课 = Label("已修选修课", credit.transform);
        credit.待修选修课 = Label("待修选修课", credit.transform);
        credit.选修课学分 = Label("选修课学分", credit.transform);
        credit.必修课学分 = Label("必修课学分", credit.transform);
        // The credit panel reads the same 已选课程 object that simcontrol holds as choosedlesson.
        credit.lessonlist = sim.choosedlesson;
        sim.creditinfocontrol = credit.gameObject;

        // A Text and a 文字切换 on one object, given the labels in order, plus a canvas button
        // "切换"+name that calls change(1).
        文字切换 Switcher(string name, params string[] labels)
        {
            文字切换 s = Ui(name, canvas, typeof(Text), typeof(文字切换)).GetComponent<文字切换>();
            s.文字储存 = labels.ToList();
            MakeButton("切换" + name, canvas, "切换" + name, () => s.change(1));
            return s;
        }
        // simcontrol.example(0..3); only 数学系 is named in the code, the others are placeholders.
        sim.major = Switcher("专业", "专业甲", "数学系", "专业丙", "专业丁");
        // In the order of defensecontrol.buildinginit's layouts.
        sim.locate = Switcher("校区", "荔园", "湖畔", "欣园");
        // The start button calls sim.upload and then data.go, in that order.
        MakeButton("开始", canvas, "开始学期", () => { sim.upload(); data.go(); });

        GameObject gradeRow = Row("成绩行", 30, "课程名", "成绩").AsPrefab();
        // The grade list copies gradeRow and reads the same Datacontrol; it starts inactive, the
        // 成绩 button only opens it, and nothing here closes it.
        GameObject grades = Ui("成绩单", canvas, typeof(视图大小管理), typeof(gradecontrol));
        grades.GetComponent<视图大小管理>().sample = gradeRow;
        grades.GetComponent<gradecontrol>().datacontrol = data;
        grades.SetActive(false);
        MakeButton("成绩", canvas, "成绩", () => grades.SetActive(true));

        GameObject talents = Ui("天赋", canvas, typeof(talentcontrol));
        talentcontrol talentControl = talents.GetComponent<talentcontrol>();
        talentControl.Used = Label("已用", talents.transform);
        talentControl.Left = Label("剩余", talents.transform);
        Text talentInfo = Label("天赋说明", talents.transform);
        talentControl.talents = new List<GameObject>();
        // Ten buttons 天赋1 to 天赋10; each talentshow shares the one 天赋说明 Text and points at the
        // panel, and its click listener is added once the component exists.
        for (int i = 1; i <= 10; i++)
        {
            Button b = MakeButton("天赋" + i, talents.transform, "天赋" + i, null);
            talentshow show = b.gameObject.AddComponent<talentshow>();
            show.info = talentInfo;
            show.text = "天赋" + i + "：说明";
            show.talentcontrol = talents;
            b.onClick.AddListener(show.click);
            // An inactive 上限显示 child with its own "Text" label, separate from the button's label
            // made by MakeButton.
            GameObject cap = Ui("上限显示", b.transform);
            Label("Text", cap.transform);
            cap.SetActive(false);
            talentControl.talents.Add(b.gameObject);
        }
        // The panel starts inactive, so its scripts don't start before the 天赋面板 button opens it.
        talents.SetActive(false);
        MakeButton("天赋面板", canvas, "天赋", () => talents.SetActive(true));
    }

    /// <summary>A creature: body collider on the root, a health bar 血条 and a sight 视野 with findenermy.</summary>
    static GameObject Creature(string name, Transform parent, int group)
    {
        // The root's body circle has radius 1; the sight below is a child, and the engine's
        // physics skips pairs where one object is inside the other, so a creature never touches
        // its own sight.
        GameObject g = Make(name, parent, typeof(creaturecontrol), typeof(Animator), typeof(CircleCollider2D));
        g.GetComponent<CircleCollider2D>().radius = 1;
        Animator animator = g.GetComponent<Animator>();
        // While a bool is on, its event repeats: with Attack on, attack is sent about once per
        // second of scaled time. Turning the bool off resets that clock, so Death must stay on for
        // 0.5 s before exit is sent.
        animator.AddEvent("Attack", "attack", 1);
        animator.AddEvent("TakeHit", "getSpeed", 0.3f);
        animator.AddEvent("Death", "exit", 0.5f);
        animator.AddEvent("Idle", "getup", 1);
        GameObject bar = Ui("血条", g.transform);
        Label("name", bar.transform);
        Filled("血量", bar.transform);
        GameObject sight = Make("视野", g.transform, typeof(findenermy), typeof(CircleCollider2D));
        // Sights ignore each other but still touch bodies: creatures 60 apart overlap, since sight
        // 80 plus body 1 is at least 60.
        sight.GetComponent<CircleCollider2D>().radius = 80;
        sight.layer = SightLayer;
        creaturecontrol control = g.GetComponent<creaturecontrol>();
        control.healthShow = bar;
        control.group = group;
        return g;
    }

    /// <summary>The battle.</summary>
    static void Defend()
    {
        // Set in the builder because Engine.Reset clears ignored layer pairs; without it, sights
        // would report contacts with each other.
        Physics2D.IgnoreLayerCollision(SightLayer, SightLayer);
        GameObject camera = Make("Main Camera", null, typeof(Camera));
        // Half height 30 on the 1600 by 900 screen Camera holds gives 60/900 world units per
        // pixel, so screen (1600, 450) maps to world x ≈ 53.3, y 0.
        camera.GetComponent<Camera>().orthographicSize = 30;
        camera.transform.position = new Vector3(0, 0, -10);
        Transform canvas = Ui("Canvas", null).transform;

        // resultcontrol sits on the same object as defensecontrol and is fetched from it below.
        defensecontrol defence = Make("defensecontrol", null, typeof(defensecontrol), typeof(resultcontrol)).GetComponent<defensecontrol>();
        Transform Point(string name, float x)
        {
            Transform p = Make(name, defence.transform).transform;
            p.position = new Vector3(x, 0);
            return p;
        }
        defence.Dess = new[] { Point("我方出生点", -25), Point("敌方出生点", 25) };
        // you starts at x −30 in group 0 and boss at 30 in group 1, 60 apart, so each one's sight
        // already overlaps the other's body.
        defence.you = Creature("自己", defence.transform, 0);
        defence.you.transform.position = new Vector3(-30, 0);
        defence.boss = Creature("boss", defence.transform, 1);
        defence.boss.transform.position = new Vector3(30, 0);
        // Only these two placed creatures get defensecontrol and Dess here.
        foreach (GameObject side in new[] { defence.you, defence.boss })
        {
            side.GetComponent<creaturecontrol>().defensecontrol = defence.gameObject;
            side.GetComponent<creaturecontrol>().Dess = defence.Dess;
        }
        // The unit templates are group 0 roots with no defensecontrol or Dess; moobList holds
        // twelve more, 学生0 to 学生11.
        defence.武士 = Creature("武士", null, 0).AsPrefab();
        defence.哥布林 = Creature("哥布林", null, 0).AsPrefab();
        defence.国王 = Creature("国王", null, 0).AsPrefab();
        defence.飞眼怪 = Creature("飞眼怪", null, 0).AsPrefab();
        defence.骷髅 = Creature("骷髅", null, 0).AsPrefab();
        defence.火法师 = Creature("火法师", null, 0).AsPrefab();
        defence.moobList = Enumerable.Range(0, 12).Select(i => Creature("学生" + i, null, 0).AsPrefab()).ToList();
        // The play bool is on from the start, so each copy is sent destroy after one second of
        // scaled time.
        GameObject award = Ui("Award", null, typeof(Awardcontrol), typeof(Animator));
        award.GetComponent<Animator>().SetBool("play", true);
        award.GetComponent<Animator>().AddEvent("play", "destroy", 1);
        Label("Text", Ui("Image", award.transform, typeof(Image)).transform);
        defence.Award = award.AsPrefab();
        defence.exchange = 0.01f;
        defence.san = 100;

        statecontrol state = Ui("statecontrol", canvas, typeof(statecontrol)).GetComponent<statecontrol>();
        state.defensecontrol = defence.gameObject;
        state.Laught = new Sprite { name = "Laught" };
        state.Normal = new Sprite { name = "Normal" };
        state.Sad = new Sprite { name = "Sad" };
        state.Yell = new Sprite { name = "Yell" };
        state.San = Label("San", state.transform);
        state.Energy = Label("Energy", state.transform);
        state.state = Label("state", state.transform);
        state.show = Ui("心情", state.transform, typeof(Image)).GetComponent<Image>();
        defence.statecontrol = state.gameObject;
        // A unit button's label starts empty, and its Text goes to buttoncontrol's name field;
        // clicking calls use.
        buttoncontrol Unit(string name)
        {
            Button b = MakeButton(name, canvas, "", null);
            buttoncontrol unit = b.gameObject.AddComponent<buttoncontrol>();
            unit.defensecontrol = defence.gameObject;
            unit.name = b.transform.Find("Text").GetComponent<Text>();
            b.onClick.AddListener(unit.use);
            return unit;
        }
        defence.Moob1 = Unit("单位1");
        defence.Moob2 = Unit("单位2");
        defence.Moob3 = Unit("单位3");

        GameObject towers = Make("towercontrol", null);
        Label("描述样例", canvas);
        // One tower layout per 校区, all inactive; the builder returns the tower 塔, not the layout,
        // so the components added below go on the tower.
        GameObject Layout(string name)
        {
            GameObject layout = Make(name, towers.transform);
            TowerPre slot = Make("塔位", layout.transform, typeof(TowerPre)).GetComponent<TowerPre>();
            // Set after Make, so the slot sits at world (−10, 10) whatever the layout's position.
            slot.transform.position = new Vector3(-10, 10);
            slot.defensecontrol = defence.gameObject;
            slot.cost = 50;
            slot.Button = MakeButton("购买", slot.transform, "购买", slot.bought);
            slot.text = Label("价格", slot.transform);
            slot.preObject = Ui("预览", slot.transform, typeof(Image));
            // The tower starts inactive; once active, it is sent shoot each second while its
            // enable bool is on.
            GameObject tower = Make("塔", slot.transform, typeof(defendercontrol), typeof(CircleCollider2D), typeof(Animator), typeof(塔防描述));
            tower.GetComponent<CircleCollider2D>().radius = 20;
            tower.GetComponent<Animator>().AddEvent("enable", "shoot", 1);
            defendercontrol shooter = tower.GetComponent<defendercontrol>();
            shooter.damage = 10;
            shooter.upperdamage = 20;
            shooter.vertigochance = 30;
            shooter.idleturn = 2;
            shooter.speed = 1;
            tower.GetComponent<塔防描述>().discription = name + "的塔：射击最近的敌人";
            tower.SetActive(false);
            slot.archer = tower;
            layout.SetActive(false);
            return tower;
        }
        // 荔园版本's tower also gets towerfunction, 湖畔版本's gets 熬夜, and 欣园版本's keeps only the shared
        // parts.
        towerfunction library = Layout("荔园版本").AddComponent<towerfunction>();
        library.defensecontrol = defence;
        library.sanchange = 10;
        library.energychange = 20;
        library.healnumber = 100;
        library.inteval = 5;
        熬夜 allNighter = Layout("湖畔版本").AddComponent<熬夜>();
        allNighter.sanchange = 1;
        allNighter.energychange = 2;
        Layout("欣园版本");

        mousecontrol mouse = Make("mousecontrol", null, typeof(mousecontrol)).GetComponent<mousecontrol>();
        mouse.pointer = Ui("指针", null, typeof(Image));
        // Effect template: areadamage of 40 over a radius 8 circle, with 可控计时器 t set to 1.
        GameObject effect = Make("效果", null, typeof(areadamage), typeof(CircleCollider2D), typeof(可控计时器)).AsPrefab();
        effect.GetComponent<areadamage>().damage = 40;
        effect.GetComponent<CircleCollider2D>().radius = 8;
        effect.GetComponent<可控计时器>().t = 1;
        // The listener is added only after skillcontrol exists; 冷却 is a filled image that Show
        // lists by fillAmount.
        Button skillButton = MakeButton("技能", canvas, "技能", null);
        skillcontrol skill = skillButton.gameObject.AddComponent<skillcontrol>();
        skill.effect = effect;
        skill.mousecontrol = mouse.gameObject;
        skill.cost = 10;
        skill.image = Filled("冷却", skillButton.transform);
        skillButton.onClick.AddListener(skill.use);
        mouse.skillList = new List<GameObject> { skillButton.gameObject };

        GameObject resultRow = Row("结果行", 30, "课程名", "成绩");
        resultRow.AddComponent<成绩显示>().Text = resultRow.transform.Find("成绩").GetComponent<Text>();
        跳转控制 jump = Make("跳转控制", null, typeof(跳转控制)).GetComponent<跳转控制>();
        GameObject win = Ui("胜利", canvas);
        Label("标题", win.transform, "胜利");
        GameObject results = Ui("成绩列表", win.transform, typeof(视图大小管理));
        results.GetComponent<视图大小管理>().sample = resultRow.AsPrefab();
        // Win and loss panels start inactive, and their 返回 buttons call 跳转控制's wingo and failgo.
        MakeButton("返回", win.transform, "返回", jump.wingo);
        win.SetActive(false);
        GameObject loss = Ui("失败", canvas);
        Label("标题", loss.transform, "失败");
        MakeButton("返回", loss.transform, "返回", jump.failgo);
        loss.SetActive(false);
        defence.win = win;
        defence.loss = loss;
        // resultcontrol gets the win panel's 成绩列表 and the 自己 creature.
        resultcontrol result = defence.GetComponent<resultcontrol>();
        result.result = results;
        result.自己 = defence.you;

        暂停控制 pause = Make("暂停控制", null, typeof(暂停控制)).GetComponent<暂停控制>();
        pause.暂停显示 = Ui("暂停", canvas);
        MakeButton("继续", pause.暂停显示.transform, "继续", pause.back);
        pause.暂停显示.SetActive(false);
        时间控制 speed = Make("时间控制", null, typeof(时间控制)).GetComponent<时间控制>();
        speed.timeshow = Label("速度", canvas);
        MakeButton("加速", canvas, "加速", speed.add);
        MakeButton("减速", canvas, "减速", speed.minus);
    }
}
