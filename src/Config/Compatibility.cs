/*
 * Serializable record holding two string lists: process mappings to replace and banned entries.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace Config{
    [Serializable]
    public class Compatibility {

    public List<string> process; //需要替换的进程和映射
	
    public List<string> ban; //屏蔽的进程和方法

    }
}
