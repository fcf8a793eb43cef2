/*
 * Asset listing player entries, each an id and a name that defaults to "name".
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Playerpedia : ScriptableObject {
	public List<PlayerEntry> entries;
}

[Serializable]
public class PlayerEntry {
	public int id;
	public string name = "name";
}
