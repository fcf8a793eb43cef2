/*
 * Registers SettingMediator when the module starts and removes it by NAME when the module is
 * disposed. SettingNotes holds the note names shared by the mediator and the setting views.
 */
using PrireLin.Managers.Management;
using PrireLin.Managers.Helper;
using PureMVC.Interfaces;
using UnityEngine;


public class SettingModule: BaseModule {
	#region 构造函数
	public SettingModule() : base(null) {}
	#endregion 

	protected override void _Start() {
		facade.RegisterMediator(new SettingMediator(_data));
	}

	protected override void _Dispose()
	{
		facade.RemoveMediator(SettingMediator.NAME);
	}
}
/// <summary>
/// Each constant's value equals its own name.
/// </summary>
public class SettingNotes
{
    public const string SHOW_SETTING_PANEL = "SHOW_SETTING_PANEL";
    public const string SELECT_ITEM = "SELECT_ITEM";
    public const string SHOW_SELECT_PANEL = "SHOW_SELECT_PANEL";
}
