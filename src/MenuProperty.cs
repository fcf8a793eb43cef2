/*
 * Plain data holder for a base menu number and a list of second-level menu numbers.
 */
using UnityEngine;
using System.Collections.Generic;
using PrireLin.Managers;

public class MenuProperty  {

	public int basemenunum;
	public List<int> secondMenuNumList = new List<int>();
	public MenuProperty(){}


}
