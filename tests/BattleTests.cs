/*
 * Drives whole battles through the inherited Game helpers. Program.Start or Battle begins a run,
 * and Do feeds it scripted steps: clicks, key presses, mouse moves with an optional button, timed
 * waits, and "show", which returns a dump of the scene. Find, Text and the Defence controller then
 * read back objects, labels and battle state. Each test advances simulated time in small steps and
 * checks results that depend on the order of those steps, such as energy per second, spawn times,
 * damage and scene changes. Several tests set energy, health or positions directly first, so that
 * the outcome is fixed.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BattleTests : Game
{
    /// <summary>
    /// Cloned spawns carry the "(Clone)" suffix in their names, so callers pass the full name.
    /// </summary>
    static creaturecontrol Creature(string name) => Find<creaturecontrol>(name);

    /// <summary>
    /// Counts the controller's direct children that have the given name, so several copies of one
    /// spawned unit are tallied.
    /// </summary>
    static int Count(string name) => Enumerable.Range(0, Defence.transform.childCount).Count(i => Defence.transform.GetChild(i).name == name);

    [Fact]
    public void Set_up_schedules_the_courses_switches_on_the_area_and_loads_both_sides()
    {
        Program.Start();
        Do("click 切换校区", "click 切换专业", "click PAP", "click 选课", "click 数字逻辑", "click 选课", "click 开始学期", "wait 0.02");
        Assert.Equal((true, false, false), (Find("湖畔版本") != null, Find("荔园版本") != null, Find("欣园版本") != null));
        Assert.Equal((600, 15, 900, 30), (Creature("自己").Moob.health, Creature("自己").Moob.damage, Creature("boss").Moob.health, Creature("boss").Moob.damage));
        string show = Do("show");
        foreach (string unit in new[] { "[普通学生] (off)", "[学霸] (off)", "[数学天才] (off)" }) Assert.Contains(unit, show);
        List<Moob> queue = Defence.Moobs;
        // Every lesson unit is either still queued or already spawned under the controller; the 4
        // removes the controller's other children from the count.
        Assert.Equal(Data.lessons.Sum(l => l.Moobs.Count), queue.Count + Defence.transform.childCount - 4);
        // Comparing the queue with a sorted copy checks that it is already in ascending
        // appear-time order.
        Assert.Equal(queue.Select(m => m.appeartime).OrderBy(t => t), queue.Select(m => m.appeartime));
        Assert.All(queue, m => Assert.Equal((6f, 6), (m.range, m.damage)));
    }

    /// <summary>
    /// The expected times fit rank r starting at (r−1)×30 s: 0 for the rank-1 unit, and 60, 65, 70
    /// and 75 for the four rank-3 units, 5 s apart over 20 s. Ranks 0 and 17 leave no entry, so
    /// seven units give five times.
    /// </summary>
    [Fact]
    public void Ranks_start_thirty_seconds_apart_spread_over_twenty_and_others_are_dropped()
    {
        Battle();
        var lesson = new Lesson();
        foreach (int rank in new[] { 3, 3, 3, 3, 0, 17, 1 }) lesson.Moobs.Add(new Moob("骷髅", 4, 10, rank));
        Defence.getmoobs(new List<Lesson> { lesson });
        Assert.Equal(new float[] { 0, 60, 65, 70, 75 }, Defence.Moobs.Select(m => m.appeartime));
    }

    /// <summary>
    /// The first 大水课 wave appears at exactly 210 s. At 209.9 s there is no mage; 0.1 s later one
    /// stands on the enemy side (x 19–31) with its exam name on the health bar.
    /// </summary>
    [Fact]
    public void Waves_spawn_on_time_at_the_enemy_side_with_their_names()
    {
        Battle("大水课");
        Do("wait 209.9");
        Assert.Null(Find("火法师(Clone)"));
        Do("wait 0.1");
        creaturecontrol mage = Creature("火法师(Clone)");
        Assert.Equal((1, 2, "期中考试"), (mage.group, mage.speed, mage.transform.Find("血条").Find("name").GetComponent<Text>().text));
        Assert.InRange(mage.transform.position.x, 19f, 31f);
        // example() adds a second mage and a flying eye by the next frame. example2() followed by
        // put() leaves 29 units queued and a second flying eye.
        Defence.example();
        Do("wait 0.02");
        Assert.Equal(2, Count("火法师(Clone)"));
        Assert.NotNull(Find("飞眼怪(Clone)"));
        // The skeleton from example() carries an empty name label, unlike the mage that comes from
        // a lesson.
        Assert.Equal("", Find("骷髅(Clone)").transform.Find("血条").Find("name").GetComponent<Text>().text);
        Defence.example2();
        Defence.put();
        Assert.Equal(29, Defence.Moobs.Count);
        Assert.Equal(2, Count("飞眼怪(Clone)"));
    }

    [Fact]
    public void Energy_grows_two_a_second_and_the_meters_follow_san()
    {
        Battle();
        Do("wait 5");
        // Energy rises 2 per second, so 5 s gives 10; the upper bound allows for one extra frame.
        Assert.InRange(Defence.energy, 10f, 10.2f);
        Assert.Equal(("san值剩余：100", "剩余精力：10", "良好"), (Text("San"), Text("Energy"), Text("state")));
        // San starts at 100, so the steps pass 60 (正常), 40 (危险), 20 (濒死) and −10, which stays 濒死.
        // The mood picture changes along with the label.
        foreach (var (change, state, face) in new[] { (-40, "正常", "Normal"), (-20, "危险", "Sad"), (-20, "濒死", "Yell"), (-30, "濒死", "Yell") })
        {
            Defence.sanchange(change);
            Assert.Equal((state, face), (Text("state"), Find<Image>("心情").sprite.name));
        }
    }

    /// <summary>
    /// At 13.5 s and 2 energy per second the player has 27, and under 1 is left after the click, so
    /// this unit costs about 27.
    /// </summary>
    [Fact]
    public void A_unit_button_works_only_while_energy_covers_its_cost()
    {
        Battle();
        Assert.Equal("普通学生 can't be clicked now", Do("click 普通学生"));
        Do("wait 13.5", "click 普通学生");
        creaturecontrol unit = Creature("学生0(Clone)");
        Assert.Equal((0, 80, "普通学生"), (unit.group, unit.Moob.health, unit.Moob.name));
        // Friendly units appear on the left, x −30 to −20, opposite the enemy side checked in the
        // wave test.
        Assert.InRange(unit.transform.position.x, -30f, -20f);
        Assert.InRange(Defence.energy, 0f, 1f);
        // After the purchase the button is off again, because the energy left is below the cost.
        Assert.Contains("[普通学生] (off)", Do("show"));
    }

    [Fact]
    public void Creatures_find_walk_to_and_fight_the_nearest_enemy_and_pay_their_reward()
    {
        Battle();
        Defence.energy = 100;
        Do("wait 0.02", "click 普通学生");
        creaturecontrol unit = Creature("学生0(Clone)");
        Defence.build("骷髅", new Moob("骷髅", 10, 50, 1, "靶子") { damage = 3, range = 2 });
        Defence.build("骷髅", new Moob("骷髅", 0, 50, 1, "远处"));
        unit.transform.position = new Vector3(0, 0);
        // Find returns the first 骷髅 clone, the 靶子 one, and puts it 8 units from the unit, which
        // makes it the nearest enemy.
        Find("骷髅(Clone)").transform.position = new Vector3(8, 0);
        Do("wait 0.1");
        GameObject near = unit.target;
        Assert.Equal("靶子", near.GetComponent<creaturecontrol>().Moob.name);
        Vector3 start = unit.transform.position;
        Do("wait 1");
        // Being closer after a second shows the unit walks toward its target.
        Assert.True(Vector3.Distance(unit.transform.position, near.transform.position) < Vector3.Distance(start, near.transform.position));
        float time = Time.time, energy = Defence.energy;
        // Runs up to 1000 steps of 0.02 s (20 s) until the target dies; a destroyed object
        // compares equal to null through the Object == operator.
        for (int i = 0; i < 1000 && near != null; i++) Do("wait 0.02");
        Assert.Equal("5 ", Find("Award(Clone)").transform.Find("Image").Find("Text").GetComponent<Text>().text);
        // Subtracting the regeneration of 2 per second over the elapsed time leaves the kill
        // reward, 5, which matches the award label.
        Assert.InRange(Defence.energy - energy - 2 * (Time.time - time), 4.9f, 5.1f);
        Assert.InRange(unit.Moob.health, 1, 79);
        // The bar fills in proportion to health over the maximum of 80; for example, 40 health
        // gives 0.5.
        Assert.Equal(unit.Moob.health / 80f, unit.healthShow.transform.Find("血量").GetComponent<Image>().fillAmount);
        // toIdle(2) holds the unit for 2 s, so its x does not change during the next second.
        unit.toIdle(2);
        Vector3 stunned = unit.transform.position;
        Do("wait 1");
        Assert.Equal(stunned.x, unit.transform.position.x);
    }

    /// <summary>
    /// Buying is refused without energy. With 60 it succeeds and leaves about 10, so the tower
    /// costs 50, and its button disappears.
    /// </summary>
    [Fact]
    public void Towers_are_bought_shoot_the_nearest_enemy_upgrade_and_describe_themselves()
    {
        Battle();
        Assert.Equal("购买 can't be clicked now", Do("click 购买"));
        Defence.energy = 60;
        Creature("自己").Moob.health = 500;
        Do("wait 0.02", "click 购买");
        Assert.Null(Find("购买"));
        Assert.InRange(Defence.energy, 10f, 10.1f);
        Defence.build("骷髅", new Moob("骷髅", 0, 100, 1, "靶子"));
        creaturecontrol enemy = Creature("骷髅(Clone)");
        // At (−10, 25) the enemy becomes the tower's target, and about 3 s of fire takes it from
        // 100 health to between 60 and 80.
        enemy.transform.position = new Vector3(-10, 25);
        Do("wait 3.1");
        Assert.Equal(Find("骷髅(Clone)"), Find<defendercontrol>("塔").target);
        Assert.InRange(enemy.Moob.health, 60, 80);
        Do("wait 2");
        // Two seconds later san reads 110, and the base, set to 500 earlier, is back at 600.
        Assert.Equal((110f, 600), (Defence.san, Creature("自己").Moob.health));
        defendercontrol tower = Find<defendercontrol>("塔");
        tower.up();
        Assert.Equal((20, 2f, 1.1f), (tower.damage, tower.GetComponent<Animator>().speed, tower.transform.localScale.x));
        Do("hover 塔");
        Assert.Equal("荔园版本的塔：射击最近的敌人", Text("描述样例"));
    }

    /// <summary>
    /// With a single campus switch, the 购买 button here costs san instead: over 2 s san falls from
    /// 100 to 98, 1 per second.
    /// </summary>
    [Fact]
    public void Staying_up_trades_san_for_energy_each_second()
    {
        Program.Start();
        Do("click 切换校区", "click 开始学期", "wait 0.02");
        Defence.energy = 50;
        Do("wait 0.02", "click 购买", "wait 2");
        Assert.InRange(Defence.san, 97.9f, 98.1f);
        Assert.InRange(Defence.energy, 8f, 8.2f);
    }

    /// <summary>
    /// The skill charges over 10 s and is half full at 5 s. Pixel (900, 450) puts the pointer at
    /// world x 100·60/900 ≈ 6.67. A right click (button 1) cancels and places nothing.
    /// </summary>
    [Fact]
    public void A_skill_fills_up_then_places_its_effect_with_a_left_click_or_cancels_with_a_right()
    {
        Battle();
        Assert.Equal("技能 can't be clicked now", Do("click 技能"));
        Do("wait 5");
        Assert.InRange(Find<Image>("冷却").fillAmount, 0.48f, 0.52f);
        Do("wait 5.1", "click 技能", "mouse 900 450");
        Assert.False(Cursor.visible);
        Assert.Equal(100 * 60 / 900f, Find("指针").transform.position.x, 3);
        Do("mouse 900 450 1", "mouse 900 450");
        Assert.True(Cursor.visible);
        Assert.Null(Find("指针"));
        Assert.Null(Find("效果(Clone)"));
        Defence.build("骷髅", new Moob("骷髅", 0, 100, 1, "靶子"));
        // A unit built directly spawns as 学生0(Clone), the same name a bought unit gets.
        Defence.build(0, new Moob(0, 0, 80, 4f, 0, 5, "友军"), 0);
        Find("骷髅(Clone)").transform.position = new Vector3(6.67f, 4);
        Find("学生0(Clone)").transform.position = new Vector3(6.67f, -4);
        // A left click (button 0) drops the effect at x 6.67. It takes 40 from the enemy, leaves
        // the friendly unit at 80, empties the charge, and is gone within a second.
        Do("click 技能", "mouse 900 450 0", "mouse 900 450");
        Assert.Equal(6.67f, Find("效果(Clone)").transform.position.x, 2);
        Assert.Equal((60, 80), (Creature("骷髅(Clone)").Moob.health, Creature("学生0(Clone)").Moob.health));
        Assert.Equal("技能 can't be clicked now", Do("click 技能"));
        Do("wait 1");
        Assert.Null(Find("效果(Clone)"));
    }

    /// <summary>
    /// The boss has 900 health, so 899 leaves it alive and the last point wins. Each fought course
    /// then gets a grade, PAP 93–98 and 大水课 91–97, and about 2.6 s later the result screen lists
    /// them.
    /// </summary>
    [Fact]
    public void The_boss_at_zero_wins_with_a_grade_per_course_and_the_base_at_zero_loses()
    {
        Battle("PAP", "大水课");
        Do("wait 1");
        Creature("boss").Takehit(899);
        Do("wait 0.1");
        Assert.Null(Find("胜利"));
        Creature("boss").Takehit(1);
        Do("wait 0.02");
        Assert.Null(Find("defensecontrol"));
        Lesson[] graded = Data.person.lessons.ToArray();
        Assert.Equal(new[] { "PAP", "大水课" }, graded.Select(l => l.name));
        Assert.InRange(graded[0].grade, 93, 98);
        Assert.InRange(graded[1].grade, 91, 97);
        Do("wait 2.6");
        string show = Do("show");
        Assert.Contains($"胜利/成绩列表/结果行(Clone)/课程名: PAP\n胜利/成绩列表/结果行(Clone)/成绩: {graded[0].grade}", show);
        Assert.Contains($"胜利/成绩列表/结果行(Clone)/课程名: 大水课\n胜利/成绩列表/结果行(Clone)/成绩: {graded[1].grade}", show);

        // A second battle in the same test: 600 damage empties the base and the loss screen shows.
        // Energy stops changing once the controller object is gone.
        Battle();
        defensecontrol defence = Defence;
        Creature("自己").Takehit(600);
        Do("wait 0.02");
        float energy = defence.energy;
        Do("wait 1");
        Assert.Equal((true, false, false, energy), (Find("失败") != null, Find("胜利") != null, Find("defensecontrol") != null, defence.energy));
    }

    /// <summary>
    /// Going back resets time scale to 1 and moves on one term, after a loss as well. Semester n
    /// shows year n/2, with 秋季 for even n and 春季 for odd, so semester 2 reads 大二 秋季.
    /// </summary>
    [Fact]
    public void Going_back_resets_the_speed_advances_the_term_and_shows_the_grades()
    {
        Battle("PAP");
        Creature("boss").Takehit(900);
        Do("wait 0.02", "click 加速", "click 返回", "wait 0.04");
        Assert.Equal((1f, "春季"), (Time.timeScale, Text("学期")));
        Assert.Contains("成绩单/成绩行(Clone)/课程名: PAP", Do("click 成绩", "show"));
        Do("click 开始学期", "wait 0.02");
        Creature("自己").Takehit(600);
        Do("wait 0.02", "click 返回", "wait 0.04");
        Assert.Equal(("大二", "秋季", 2), (Text("年级"), Text("学期"), Data.getperson().semester));
    }

    /// <summary>
    /// One 加速 sets speed 2. Escape pauses at 0 and freezes energy, a second Escape keeps the pause,
    /// and 继续 restores the saved 2. Two more 加速 stop at x3, and four 减速 go 3, 2, 1, 0 and stay at
    /// x0.
    /// </summary>
    [Fact]
    public void Escape_pauses_back_resumes_at_the_old_speed_and_the_speed_steps_from_0_to_3()
    {
        Battle();
        Do("click 加速", "key Escape");
        Assert.Equal(0f, Time.timeScale);
        float energy = Defence.energy;
        Do("wait 1", "key Escape");
        Assert.Equal((energy, 0f), (Defence.energy, Time.timeScale));
        Do("click 继续");
        Assert.Equal(2f, Time.timeScale);
        Assert.Null(Find("暂停"));
        Do("click 加速", "click 加速");
        Assert.Equal("x3", Text("速度"));
        Do("click 减速", "click 减速", "click 减速", "click 减速");
        Assert.Equal("x0", Text("速度"));
        // The volume control turns 40 on a 0–100 slider into a listener volume of 0.4.
        var volume = new GameObject("音量", typeof(Slider), typeof(音量控制));
        volume.GetComponent<Slider>().maxValue = 100;
        volume.GetComponent<Slider>().value = 40;
        volume.GetComponent<音量控制>().volun = volume.GetComponent<Slider>();
        volume.GetComponent<音量控制>().changevolun();
        Assert.Equal(0.4f, AudioListener.volume, 3);
    }
}
