using System;
using System.Collections.Generic;
using Object = UnityEngine.Object;
using Config;
public class UIRelation
{

}

/// <summary>
/// Options passed along when a panel closes.
/// </summary>
public class CloseParam
{
    public string name;
    /// <summary>
    /// Starts empty rather than null.
    /// </summary>
    public string funEx = string.Empty;
    public Action<object> callback;
    public object callbackExParams;
}

/// <summary>
/// A group of functions shown together under one index config.
/// </summary>
public class FunctionGroup
{
    /// <summary>
    /// 主功能位置
    /// </summary>
    public int location;
    /// <summary>
    /// 配置信息
    /// </summary>
    public FuncIndexCfg ficfg;

    /// <summary>
    /// 组中的功能列表
    /// </summary>
    public List<FuncCfg> functionlist = new List<FuncCfg>();
}
public class FunctionUnitData
{
    /// <summary>
    /// 配置信息
    /// </summary>
    public FuncCfg fcfg;
    /// <summary>
    /// 一级标签信息
    /// </summary>
    public FuncIndexCfg ficfg { get { return fcfg == null ? null : ManagerTemplate<UIManager>.instance.GetFuncIndexCfg(fcfg.typeIndex); } }
    /// <summary>
    /// 提示计数
    /// </summary>
    public int hintcount;
}

/// <summary>
/// Open request for one panel.
/// </summary>
public class LevelPanelClass{
    public string _name;                //界面名
    public bool _isCloseOther;          //是否关闭一级
    public string _funEx;               //特殊参数
    public int _openEx;                 //特殊参数
    public CloseParam _closeParam;      //关闭事件监听
    /// <summary>
    /// Defaults to level 0 unless set.
    /// </summary>
    public int _panellevel = 0;         //界面层级
}
