/*
 * Joins values with '&' in call order; keys are ignored, so order alone matters.
 */
using UnityEngine;

public class MySdkData {

	string mData = string.Empty;
	public MySdkData(){

	}

	public void Add(string key , string valule , bool isStart = false){
		if(!isStart)
		{
			mData += "&";
		}
			mData += valule;

	}

	public string getMianString()
	{
		return mData;
	}
}
