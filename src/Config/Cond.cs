/*
 * Serializable pair of an integer type and an integer value.
 */
using System;
using UnityEngine;

namespace Config{
    [Serializable]
    public class Cond {

    public int type;
	
    public int value;

    }
}
