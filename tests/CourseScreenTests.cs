/*
 * Checks the course screen and the files it saves, using the inherited Game helpers. Play starts
 * the screen and runs any given steps, Files lists a save folder as comma-joined names, Rows reads
 * a course list, and Do, Find and Text click and read the interface. Saved files outlast a Play
 * call: the first test plays twice and gets the same stats and one save file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CourseScreenTests : Game
{
    /// <summary>
    /// The second Play loads the saved student instead of making new stats, so beauty and
    /// intelligence match and there is still only one file.
    /// </summary>
    [Fact]
    public void A_new_student_is_made_and_saved_once_with_the_math_major()
    {
        Play();
        Assert.Equal("张小明", Data.person.name);
        Assert.Equal("张小明.bin", Files("Person"));
        Assert.Equal("数学系.bin", Files("Major"));
        Data.getmajor();
        Assert.Equal(new[] { "普通学生", "超级学霸", "秃头·程序员" }, Data.majors.Single().moobs.Select(m => m.name));
        (int, int) stats = (Data.person.beauty, Data.person.intelli);
        Play();
        Assert.Equal(stats, (Data.person.beauty, Data.person.intelli));
        Assert.Equal("张小明.bin", Files("Person"));
    }

    [Fact]
    public void Lessons_majors_and_students_round_trip_through_their_folders()
    {
        // A bare Datacontrol on its own object runs the save and load calls without the screen.
        var data = new GameObject("d").AddComponent<Datacontrol>();
        var lesson = new Lesson("算法", 2, "★★", "选修", "王老师", "一教") { addition = "难" };
        // autoMoob adds the midterm and final exam units, and these come back after loading.
        Datacontrol.autoMoob(lesson, 1);
        data.save(lesson);
        Lesson back = data.getLesson().Single();
        Assert.Equal(("算法", 2, "一教", "难"), (back.name, back.credit, back.teachlocation, back.addition));
        Assert.Equal(new[] { "期中考试", "期末考试" }, back.Moobs.Select(m => m.name));
        var person = new Person { name = "韩梅梅", semester = 3, social = 40 };
        person.lessons.Add(lesson);
        data.save(person);
        Person p = data.getperson();
        Assert.Equal(("韩梅梅", 3, 40, "算法"), (p.name, p.semester, p.social, p.lessons[0].name));
        data.save(new major { name = "物理系", moobs = new List<Moob> { new Moob(1, 2, 3, 4f, 5, 6, "学生") } });
        data.getmajor();
        Assert.Equal("学生", data.majors.Single().moobs[0].name);
    }

    /// <summary>
    /// Five catalogue lessons are saved, each with at least one unit. Rows are compared after an
    /// ordinal sort, so the screen's own order is not checked. Both a required and an elective
    /// 3-credit row appear, and nothing starts chosen.
    /// </summary>
    [Fact]
    public void The_catalogue_is_saved_with_its_units_and_offered_a_row_each()
    {
        Play();
        Assert.Equal("DSAA.bin,PAP.bin,大水课.bin,数字逻辑.bin,概率论与数理统计.bin", Files("Lesson"));
        Assert.Equal(new[] { "DSAA", "PAP", "大水课", "数字逻辑", "概率论与数理统计" }, Rows("可选课程").OrderBy(n => n, StringComparer.Ordinal));
        Assert.Empty(Rows("已选课程"));
        Assert.All(Data.getLesson(), l => Assert.NotEmpty(l.Moobs));
        Assert.Contains("可选课程/课程(Clone)/Detail: 必修 3", Do("show"));
        Assert.Contains("可选课程/课程(Clone)/Detail: 选修 3", Do("show"));
    }

    /// <summary>
    /// Clicking a row in the available list fills the details panel and offers 选课.
    /// </summary>
    [Fact]
    public void Clicking_a_row_opens_its_details_with_the_list_label()
    {
        Play("click DSAA");
        string details = Text("详情");
        foreach (string part in new[] { "必修 学分3", "难度： ★★★★★", "地点： 第二百五教学楼", "任课教师： 老教授", "学长们说这门课非常恐怖" })
            Assert.Contains(part, details);
        Assert.Contains("[选课]", Do("show"));
    }

    /// <summary>
    /// C acts like the details button. PAP (by button) and DSAA (by C) join the chosen list in
    /// click order and close the details. Reopened, PAP offers 退课 and C drops it back; a further C
    /// with no new click changes nothing.
    /// </summary>
    [Fact]
    public void Rows_move_once_per_change_with_the_button_or_the_C_key()
    {
        Play("click PAP", "click 选课", "click DSAA", "key C");
        Assert.Equal(new[] { "PAP", "DSAA" }, Rows("已选课程"));
        Assert.Null(Find("课程信息"));
        Do("click PAP");
        Assert.Contains("[退课]", Do("show"));
        Do("key C");
        Assert.Equal(new[] { "DSAA" }, Rows("已选课程"));
        Assert.Contains("PAP", Rows("可选课程"));
        Do("key C");
        Assert.Equal(new[] { "DSAA" }, Rows("已选课程"));
    }

    /// <summary>
    /// PAP and DSAA are required courses at 3 credits each, giving 6, and 大水课 adds 3 elective.
    /// Required credit still needed is 10 − 4 = 6. Elective need stays 6 since none are recorded as
    /// done, and dropping DSAA leaves 3.
    /// </summary>
    [Fact]
    public void Credits_follow_the_chosen_rows_and_the_students_record()
    {
        Play();
        Data.person.requiredCredit = 4;
        Data.person.requiredNeed = 10;
        Data.person.chooseNeed = 6;
        Do("click PAP", "click 选课", "click 大水课", "click 选课", "click DSAA", "click 选课");
        Assert.Equal("必修课学分：6", Text("必修课学分"));
        Assert.Equal("选修课学分：3", Text("选修课学分"));
        Assert.Equal(("已修必修课学分：4", "待修必修课学分：6", "待修选修课学分：6"), (Text("已修必修课"), Text("待修必修课"), Text("待修选修课")));
        Do("click DSAA", "click 退课");
        Assert.Equal("必修课学分：3", Text("必修课学分"));
    }

    /// <summary>
    /// The +1 buttons change only the student in memory, so the saved copy stays one lower in each
    /// stat. Semester 3 reads 大二 春季, and semester 0 reads 大一 秋季 after a frame.
    /// </summary>
    [Fact]
    public void The_student_panel_shows_name_term_and_stats_and_changes_them()
    {
        Play();
        Data.person.semester = 3;
        Do("click 社交+1", "click 智力+1", "click 专长+1");
        Person p = Data.person;
        Assert.Equal(("张小明", "大二", "春季"), (Text("名称"), Text("年级"), Text("学期")));
        Assert.Equal(new float[] { p.specialAbility, p.beauty, p.social, p.intelli, p.san },
            new[] { "专业水平", "魅力", "人脉", "智力", "san" }.Select(s => Find<Slider>(s).value));
        Person saved = Data.getperson();
        Assert.Equal((saved.social + 1, saved.intelli + 1, saved.specialAbility + 1), (p.social, p.intelli, p.specialAbility));
        Data.person.semester = 0;
        Do("wait 0.02");
        Assert.Equal(("大一", "秋季"), (Text("年级"), Text("学期")));
    }

    /// <summary>
    /// Four campus switches come back round to 湖畔 (area 1), and one major switch selects 数学系. Its
    /// three units and the one chosen course go to the battle, which replaces the course screen a
    /// frame later.
    /// </summary>
    [Fact]
    public void Upload_hands_the_courses_the_majors_units_and_the_area_to_the_battle()
    {
        Play("click 切换专业", "click 切换校区", "click 切换校区", "click 切换校区", "click 切换校区");
        Assert.Equal(("数学系", "湖畔"), (Text("专业"), Text("校区")));
        Do("click PAP", "click 选课", "click 开始学期");
        Assert.Equal(new[] { "普通学生", "学霸", "数学天才" }, Data.moobs.Select(m => m.name));
        Assert.Equal((1, "PAP"), (Data.area, Data.lessons.Single().name));
        Do("wait 0.02");
        Assert.NotNull(Find("defensecontrol"));
        Assert.Null(Find("simcontrol"));
    }

    /// <summary>
    /// Index 0 gives every unit cost 27, index 1 speeds 3, 6 and 7 with types 3, 4 and 5, index 2
    /// range 4.4, and index 3 full health of 72, 36 and 240. Index 4 gives no units.
    /// </summary>
    [Fact]
    public void Each_major_has_its_units_and_bonus()
    {
        var sim = new GameObject("s").AddComponent<simcontrol>();
        Assert.Equal(new[] { 27, 27, 27 }, sim.example(0).Select(m => m.cost));
        Assert.Equal(new[] { 3, 6, 7 }, sim.example(1).Select(m => m.speed));
        Assert.Equal(new[] { 4.4f, 4.4f, 4.4f }, sim.example(2).Select(m => m.range));
        Assert.Equal(new[] { (72, 72), (36, 36), (240, 240) }, sim.example(3).Select(m => (m.health, m.Maxhealth)));
        Assert.Equal(new[] { 3, 4, 5 }, sim.example(1).Select(m => m.type));
        Assert.Empty(sim.example(4));
    }

    /// <summary>
    /// The panel starts empty; once a lesson with grade 88 is saved, reopening the panel lists it
    /// with that grade.
    /// </summary>
    [Fact]
    public void The_grade_panel_lists_finished_courses_with_their_grades()
    {
        Play("click 成绩");
        Assert.Equal(0, Find("成绩单").transform.childCount);
        Data.person.lessons.Add(new Lesson("PAP", 3, "★", "必修") { grade = 88 });
        Data.save(Data.person);
        Play("click 成绩");
        Assert.Contains("成绩单/成绩行(Clone)/课程名: PAP\n成绩单/成绩行(Clone)/成绩: 88", Do("show"));
    }

    /// <summary>
    /// There are twenty points, and 天赋6 caps at 1 and then refuses clicks; leaving it hides the cap
    /// display. The other nine take three clicks each, 27 in all, but only 19 points remain, so
    /// spending stops at 0 left and 20 used. Every talent button then shows as off.
    /// </summary>
    [Fact]
    public void Talent_points_are_spent_up_to_each_cap_until_they_run_out()
    {
        string Cap() => Find("上限显示").transform.Find("Text").GetComponent<Text>().text;
        Play("click 天赋", "hover 天赋6");
        Assert.Equal(("剩余天赋点: 20", "0/1", "天赋6：说明"), (Text("剩余"), Cap(), Text("天赋说明")));
        Do("click 天赋6");
        Assert.Equal(("1/1", "剩余天赋点: 19", "已用天赋点: 1"), (Cap(), Text("剩余"), Text("已用")));
        Assert.Equal("天赋6 can't be clicked now", Do("click 天赋6"));
        Do("leave 天赋6");
        Assert.Null(Find("上限显示"));
        foreach (int i in new[] { 1, 2, 3, 4, 5, 7, 8, 9, 10 }) Do("click 天赋" + i, "click 天赋" + i, "click 天赋" + i);
        Assert.Equal("剩余天赋点: 0", Text("剩余"));
        Assert.Equal("已用天赋点: 20", Text("已用"));
        Assert.DoesNotContain(Do("show").Split('\n'), l => l.StartsWith("[天赋") && !l.EndsWith("(off)") && l != "[天赋]");
    }
}
