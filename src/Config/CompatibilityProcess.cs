/*
 * Serializable key-value pair mapping a runtime process to its replacement process.
 */
using System;
using UnityEngine;

namespace Config{
    [Serializable]
    public class CompatibilityProcess {

    public string key; //需要替换的运行时进程
	
    public string value; //替换成的进程

    }
}
