/*
 * Serializable record of one course: name, credit, required-or-elective type, teacher, place, a
 * note, a list of other course names and the Moob enemies tied to it. The constructors set only
 * text and credit fields, so grade stays 0 until a result is recorded.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
[SerializeField]
public class Lesson
{

    public List<string> forward  = new List<string>();
    public string name;
    public List<Moob> Moobs = new List<Moob>();
    public int grade;

    public int credit;

	/// <summary>
	/// The result screen subtracts points once per character of this string.
	/// </summary>
	public string difficulty;

	public string learnType;

    public string professor;

    public string teachlocation;

    public string addition;
    
    public Lesson()
    {
    }
    public Lesson(string name, int credit, string difficulty, string learnType)
    {
        this.name = name;
        this.credit = credit;
        this.difficulty = difficulty;
        this.learnType = learnType;
    
    }

    public Lesson(string name, int credit, string difficulty, string learnType,string professor, string teachlocation)
    {
        this.name = name;
        this.credit = credit;
        this.difficulty = difficulty;
        this.learnType = learnType;
        this.professor = professor;
        this.teachlocation = teachlocation;
    }
    
}
