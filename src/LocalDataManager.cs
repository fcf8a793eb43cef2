/*
 * Keeps LocalData and persists it under SAVE_KEY through StateStorage. Init creates fresh data
 * keyed by the device identifier, and Load replaces it with stored data or saves the current data
 * when nothing is stored.
 */
using UnityEngine;
using PrireLin.Managers;

public class LocalDataManager : MonoBehaviour {
	public const string SAVE_KEY = "LocalAccountData";
	//	登录账户的数据
	public LocalData localdata;
	private XmlSaver xs = new XmlSaver();
	private bool _isLoadedData = false;
	
	public bool IsLoadedData
	{
		get { return _isLoadedData; }
	}
	
	public void Init()
	{
		localdata = new LocalData();
		localdata.key = SystemInfo.deviceUniqueIdentifier;
	}
	
	public void Save()
	{
		StateStorage.SaveData<LocalData>(SAVE_KEY,localdata);
	}
	
	public void Load()
	{
		// Set before loading is tried, so it is true even when loading fails.
		_isLoadedData = true;
		try{
			if(StateStorage.HasData(SAVE_KEY))
			{
				localdata = StateStorage.LoadData<LocalData>(SAVE_KEY);
			} 
			else if(localdata != null)
			{
				Save();
			}
		} catch(System.Exception)
		{
			// A failed load deletes the stored entry and leaves localdata unchanged.
			StateStorage.ClearData(SAVE_KEY);
		}
	}
}
