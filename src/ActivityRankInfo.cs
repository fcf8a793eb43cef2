/*
 * Plain data holders for a rank list: ActivityRankInfo carries one entry's rank number, name and
 * value, and ActivityRankTitle carries the three column headings. Values are stored as given, with
 * no checks.
 */
using UnityEngine;

public class ActivityRankInfo
{
	private int no;
	private string name;
	private int value;
	public ActivityRankInfo(int no, string name, int value)
	{
		this.no = no;
		this.name = name;
		this.value = value;
	}
	
	public int No
	{
		get
		{
			return this.no;
		}
		set
		{
			this.no = value;
		}
	}
	
	public string Name
	{
		get
		{
			return this.name;
		}
		set
		{
			this.name = value;
		}
	}
	
	public int Value
	{
		get
		{
			return this.value;
		}
		set
		{
			this.value = value;
		}
	}
}


public class ActivityRankTitle
{
	private string noTitle;
	private string nameTitle;
	private string valueTitle;
	public ActivityRankTitle(string no, string name, string value)
	{
		noTitle = no;
		nameTitle = name;
		valueTitle = value;
	}
	
	
    public string NoTitle
	{
		get
		{
			return this.noTitle;
		}
		set
		{
			this.noTitle = value;
		}
	}
	
	public string NameTitle
	{
		get
		{
			return this.nameTitle;
		}
		set
		{
			this.nameTitle = value;
		}
	}
	
	public string ValueTitle
	{
		get
		{
			return this.valueTitle;
		}
		set
		{
			this.valueTitle = value;
		}
	}
}
