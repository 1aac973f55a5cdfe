using System;
using UnityEngine;

/// <summary>
/// A talent entry; limit is the highest level it can reach.
/// </summary>
[Serializable]
[SerializeField]
public class talent
{
    public string name;

    public int limit;

    public talent()
    {

    }
}
