/*
 * Serializable pair of strings, locate and influence.
 */
using System;
using UnityEngine;

[Serializable]
[SerializeField]
public class instruction
{
    public string locate;
    public string influence;
    public instruction()
    {
    }
}
