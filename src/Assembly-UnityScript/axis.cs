/*
 * Serializable pair of a name and a list of axis name strings.
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class axis
{
    public string name;
    public string[] axi;
}
