/*
 * Checks rule helpers that need no scene or asset folder, so the class does not derive from Game.
 * It covers the arithmetic evaluator counter.getResult, the year-name translator and the unit
 * lists that Datacontrol.autoMoob fills for each difficulty.
 */
using System;
using System.Linq;
using Xunit;

public class RuleTests
{
    [Fact]
    public void Counter_evaluates_precedence_and_parentheses_and_refuses_unknown_operators()
    {
        Assert.Equal(7, counter.getResult("1+2*3"));
        Assert.Equal(9, counter.getResult("(1+2)*3"));
        Assert.Equal(1.5, counter.getResult("10/4-1"));
        // A result of 5 shows that subtraction groups left to right, as (8-2)-1; grouping from the
        // right would give 7.
        Assert.Equal(5, counter.getResult("8-2-1"));
        Assert.Equal(12, counter.getResult("2*(3+(4-1))"));
        Assert.Equal(-5, counter.getResult("-5"));
        // The last case negates the bracketed -3 before doubling it, which gives 6.
        Assert.Equal((-6, 5, 6), (counter.getResult("3*(1-3)"), counter.getResult("2-(1-4)"), counter.getResult("-(1-4)*2")));
        Assert.Equal("illegal operator!", Assert.Throws<Exception>(() => counter.getResult("2^3")).Message);
    }

    [Fact]
    public void Translator_names_years_one_to_ten()
    {
        // Index 0 gives 一 and 9 gives 十, while 10 and -1 fall outside the range and give an empty
        // string.
        Assert.Equal(new[] { "一", "二", "十", "", "" }, new[] { 0, 1, 9, 10, -1 }.Select(translator.Translatetoch));
    }

    [Fact]
    public void AutoMoob_gives_each_difficulty_its_units()
    {
        Lesson Units(int difficulty) { var l = new Lesson(); Datacontrol.autoMoob(l, difficulty); return l; }
        Assert.Equal(new[] { ("期中考试", 8), ("期末考试", 16) }, Units(1).Moobs.Select(m => (m.name, m.rank)));
        Lesson two = Units(2);
        var checks = two.Moobs.Where(m => m.name == "作业抽查").ToList();
        // Besides the checks, difficulty 2 has exactly two other units; the check ranks never
        // fall, and the last one lies between 14 and 16.
        Assert.Equal(checks.Count + 2, two.Moobs.Count);
        Assert.All(checks, m => Assert.Contains(m.model, new[] { "骷髅", "飞眼怪" }));
        Assert.Equal(checks.Select(m => m.rank).OrderBy(r => r), checks.Select(m => m.rank));
        Assert.InRange(checks.Last().rank, 14, 16);
        Lesson three = Units(3);
        Assert.Equal((16, 16), (three.Moobs.Count(m => m.name == "quiz"), three.Moobs.Count(m => m.name == "学业压力")));
        Assert.Equal(32 + three.Moobs.Count(m => m.name == "作业抽查") + 2, three.Moobs.Count);
        Assert.All(three.Moobs.Where(m => m.model == "哥布林"), m => Assert.Equal(8, m.rank));
        Assert.Empty(Units(0).Moobs);
    }
}
