/*
 * Serializable major: a name, a list of instruction entries and a list of Moob units.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
[SerializeField]
public class major
{

    public string name;
    public List<instruction> instructions;
    public List<Moob> moobs;
    public major()
    {

    }
}
