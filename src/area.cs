/*
 * Serializable holder for a private list of instruction entries; its constructor sets nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


[Serializable]
[SerializeField]
public class area
{


    private List<instruction> instructions;


    public area()
    {

    }
}
