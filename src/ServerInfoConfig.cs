/*
 * Keeps a static table of server configurations. Each entry is a DataNode keyed by ServerInfoType
 * that holds named DataModules of string key/value pairs, such as the server address under
 * "Server" or a service URL under the key "Url". The static constructor fills the table from
 * built-in builders. LoadXML can add or replace nodes from an XML document and optionally switch
 * the current one. CurConfig selects the node CurDataNode returns, and IsIgnorePlatform reads that
 * node's Extend module. A later node of the same type, or a later module of the same name,
 * replaces the earlier one whole rather than merging.
 */
using System;
using System.Collections.Generic;
using PrireLin.Managers;
using NetProtocol;
using PrireLin;
using UnityEngine;
using System.Xml;

/// <summary>
/// Named set of string settings; AddData returns this so builders can chain calls.
/// </summary>
public class DataModule
{
    private string _name;
    private Dictionary<string, string> dict = new Dictionary<string, string>();
    /// <summary>
    /// Private, so instances come only from Create.
    /// </summary>
    private DataModule(string name)
    {
        this._name = name;
    }

    public string Name
    {
        get
        {
            return _name;
        }
    }

    public static DataModule Create(string name)
    {
        return new DataModule(name);
    }
    /// <summary>
    /// Upsert: AddData("Url","a").AddData("Url","b") leaves Url as "b".
    /// </summary>
    public DataModule AddData(string key, string value)
    {
        if (dict.ContainsKey(key))
        {
            dict[key] = value;
        }
        else
        {
            dict.Add(key, value);
        }
        return this;

    }
    /// <summary>
    /// A missing key gives null rather than an exception, so callers must check the result.
    /// </summary>
    public string GetData(string key)
    {
        if (!dict.ContainsKey(key))
        {
            return null;
        }
        return dict[key];
    }

}

/// <summary>
/// Groups the DataModules of one ServerInfoType by module name; a second module with the same name
/// replaces the first whole, not key by key.
/// </summary>
public class DataNode
{
    private ServerInfoType _name;
    private Dictionary<string, DataModule> dict = new Dictionary<string, DataModule>();
    private DataNode(ServerInfoType name)
    {
        this._name = name;
    }

    public ServerInfoType Name
    {
        get
        {
            return _name;
        }
    }

    public static DataNode Create(ServerInfoType name)
    {
        return new DataNode(name);
    }

    public DataNode AddModule(DataModule dataModule)
    {
        if (dict.ContainsKey(dataModule.Name))
        {
            dict[dataModule.Name] = dataModule;
        }
        else
        {
            dict.Add(dataModule.Name, dataModule);
        }
        return this;
    }

    /// <summary>
    /// A missing module gives null, as GetData does for keys.
    /// </summary>
    public DataModule GetModule(string moduleName)
    {
        if (!dict.ContainsKey(moduleName))
        {
            return null;
        }
        return dict[moduleName];
    }

}

public class ServerInfoConfig : SDKInterface<ServerInfoConfig>
{
    /// <summary>
    /// Static and shared by every builder, AddNode and LoadXML call.
    /// </summary>
    static Dictionary<ServerInfoType, DataNode> dict = new Dictionary<ServerInfoType, DataNode>();

    /// <summary>
    /// curConfig and curDataNode change only together in the CurConfig setter. Until a known type
    /// is set, curDataNode is null and curConfig holds the enum's default value.
    /// </summary>
    private static ServerInfoType curConfig;
    private static DataNode curDataNode;

    /// <summary>
    /// Runs once before the class is first used, and later builders replace earlier nodes of the
    /// same type. IOS_ONE_SDK reads ZALMERIOBaseEngine.instance as an Engine here, so that engine
    /// must already exist when this class is first touched.
    /// </summary>
    static ServerInfoConfig()
    {
        AddNode(ZALMERIO_INNER());
        AddNode(IOS_ONE_SDK());
        AddNode(IOS_FC());
        AddNode(ZALMERIO_OUT());
        AddNode(PT());
        AddNode(WYR());
        AddNode(TEST());
    }


    public static void SelectServer()
    {
		// Uses the running Engine's serverInfoType; a type with no table entry is only logged, and
		// the previous selection stays.
		CurConfig = (ZALMERIOBaseEngine.instance as Engine).serverInfoType;
    }
    
    public static ServerInfoType CurConfig
    {
        get
        {
            return curConfig;
        }
        set
        {
            // An unknown type is only logged; both current fields keep their old values.
            if (!dict.ContainsKey(value))
            {
                DaltaVo.LogError("不存在配置:" + value);
                return;
            }
            curConfig = value;
            // Holds the node as it is now; if AddNode later replaces this type's node, curDataNode
            // keeps the old one until CurConfig is set again.
            curDataNode = dict[curConfig];

        }
    }

    public static DataNode CurDataNode
    {
        get
        {
            return curDataNode;
        }
    }

    public string GetText()
    {
        return CallAPI<string>("GetText");


    }



    private static DataNode IOS_ONE_SDK()
    {
        DataNode node = DataNode.Create(ServerInfoType.IOS_ONESDK);
        Engine en = ZALMERIOBaseEngine.instance as Engine;
        string channelType = "2";
        if (en.iosType == IOSType.g1 || en.iosType == IOSType.ky || en.iosType == IOSType.xy || en.iosType == IOSType.pp)
        {
            channelType = "1";
        }

        // platform stays "one" unless iosType is xy, ip, ts or iphoneios, so ky and pp keep "one".
        string platform = "one";
        if (en.iosType == IOSType.xy) platform = "xy";
        else if (en.iosType == IOSType.ip) platform = "ip";
        else if (en.iosType == IOSType.ts) platform = "ts";
        else if (en.iosType == IOSType.iphoneios) platform = "ceshi";
        
		// The only built-in node with a PayIos module and class SdkOne; its platform is fixed when
		// the table is built, so a later iosType change does not alter it.
		return node.AddModule(DataModule.Create("Extend").AddData("IgnorePlatform", "true"))
            .AddModule(DataModule.Create("Server").AddData("ServerName", "203.0.113.10").AddData("ServerPort", "7304").AddData("Version", "7.4").AddData("ResVersion", "0.0"))
            .AddModule(DataModule.Create("SDK").AddData("Platform", platform).AddData("Class", "SdkOne"))
            .AddModule(DataModule.Create("Agent").AddData("AgentID", "i4"))
            .AddModule(DataModule.Create("Resource").AddData("Url", "http://203.0.113.11/"))
            .AddModule(DataModule.Create("APK").AddData("Url", "http://203.0.113.11/"))
            .AddModule(DataModule.Create("Voice").AddData("Url", "http://203.0.113.11/"))
            .AddModule(DataModule.Create("PayIos").AddData("Url", "http://203.0.113.10/web/appstore/sandbox.do"))
            .AddModule(DataModule.Create("Pay").AddData("Url", "http://203.0.113.10/web/order"))
            .AddModule(DataModule.Create("NolifyInfo").AddData("Url", "http://203.0.113.10/ms/platUser/register"))
            .AddModule(DataModule.Create("LeaveMessage").AddData("Url", "http://203.0.113.10/web/playerMsg/add"))
            .AddModule(DataModule.Create("Statistics").AddData("Url", "http://203.0.113.10/ms_web/login/step/statistics"))
            .AddModule(DataModule.Create("ErrorReport").AddData("Url", "http://203.0.113.10/ms_web/game/client/error"))
            ;

    }
    private static DataNode IOS_FC()
    {
        // Registered under ServerInfoType.IOS, so selecting IOS picks this node.
        DataNode node = DataNode.Create(ServerInfoType.IOS);
        return node.AddModule(DataModule.Create("Extend").AddData("IgnorePlatform", "true"))
            .AddModule(DataModule.Create("Server").AddData("ServerName", "203.0.113.10").AddData("ServerPort", "7306").AddData("Version", "0.0").AddData("ResVersion", "5.0"))
            .AddModule(DataModule.Create("SDK").AddData("Platform", "zalmerio").AddData("Class", "Sdkjzwl"))
            .AddModule(DataModule.Create("Agent").AddData("AgentID", "zalmerio"))
            .AddModule(DataModule.Create("Resource").AddData("Url", "http://203.0.113.11/"))
            .AddModule(DataModule.Create("APK").AddData("Url", "http://203.0.113.11/"))
            .AddModule(DataModule.Create("Voice").AddData("Url", "http://203.0.113.10/"))
            .AddModule(DataModule.Create("Pay").AddData("Url", "http://203.0.113.10/web/order"))
            .AddModule(DataModule.Create("NolifyInfo").AddData("Url", "http://203.0.113.10/ms/platUser/register"))
            .AddModule(DataModule.Create("LeaveMessage").AddData("Url", "http://203.0.113.10/web/playerMsg/add"))
            .AddModule(DataModule.Create("Statistics").AddData("Url", "http://203.0.113.10/ms_web/login/step/statistics"))
            .AddModule(DataModule.Create("ErrorReport").AddData("Url", "http://203.0.113.10/ms_web/game/client/error"))
            ; ;

    }
    /// <summary>
    /// Public upsert into the shared table, used by the builders and by LoadXML for each server
    /// element.
    /// </summary>
    public static void AddNode(DataNode node)
    {
        if (dict.ContainsKey(node.Name))
        {
            dict[node.Name] = node;
        }
        else
        {
            dict.Add(node.Name, node);
        }
    }
    /// <summary>
    /// 加载XML内容
    /// </summary>
    /// <param name="xmlContent">内容</param>
    public static void LoadXML(string xmlContent)
    {
        XmlDocument doc = new XmlDocument();
        // A null resolver keeps parsing from fetching external entities or DTDs.
        doc.XmlResolver = null;
        try
        {
            doc.LoadXml(xmlContent);
            LoadXML(doc);
        }
        catch (XmlException e)
        {
            Debug.LogError("XML:" + e.SourceUri + ",row:" + e.LineNumber + ",col:" + e.LinePosition + ",msg:" + e.Message + ",\nstack:" + e.StackTrace);
        }
    }


    /// <summary>
    /// Expects a root serverInfos element with one child per server whose name attribute is a
    /// ServerInfoType name, and under it one element per module whose attributes become its keys,
    /// e.g. &lt;serverInfos current="TEST"&gt;&lt;server name="TEST"&gt;&lt;Pay
    /// Url="x"/&gt;&lt;/server&gt;&lt;/serverInfos&gt; gives TEST one Pay module with Url "x" and
    /// selects it.
    /// </summary>
    public static void LoadXML(XmlDocument xml)
    {
        DaltaVo.LogError("@LoadXML1");
        if (xml == null)
        {
            DaltaVo.LogError("xml对象空");
            return;
        }
        DaltaVo.LogError("@LoadXML2");
        // Finds the document element only when it is named serverInfos; any other root ends the
        // load with nothing added.
        XmlNode rootNode = xml.SelectSingleNode("serverInfos");
        if (rootNode == null)
        {
            DaltaVo.LogError("没有根节点");
            return;
        }
        DaltaVo.LogError("@LoadXML3");
        if (rootNode.Name != "serverInfos")
        {
            DaltaVo.LogError("根配置错误");
            return;
        }
        DaltaVo.LogError("@LoadXML4");
        XmlNodeList serverNodeList = rootNode.ChildNodes;
        if (serverNodeList != null)
        {


            DaltaVo.LogError("@LoadXML41");
            // Children without a name attribute, such as comments or text, are skipped; a later
            // element with the same name replaces an earlier one.
            foreach (XmlNode serverNode in serverNodeList)
            {
                DaltaVo.LogError("@LoadXML411");
                if (serverNode == null)
                {
                    continue;
                }
                if (serverNode.Attributes == null)
                {
                    continue;
                }
                if (serverNode.Attributes["name"] == null)
                {
                    continue;
                }
                DaltaVo.LogError("@LoadXML412");
                // Enum.Parse is case-sensitive and throws on an unknown name, which stops the rest
                // of the load.
                DataNode node = DataNode.Create((ServerInfoType)Enum.Parse(typeof(ServerInfoType), serverNode.Attributes["name"].Value));
                DaltaVo.LogError("@LoadXML413");
                //载入所有模型
                foreach (XmlNode m in serverNode.ChildNodes)
                {
                    // Non-element children have no attribute collection and are skipped; an
                    // element with no attributes still gives an empty module.
                    if (m.Attributes == null)
                    {
                        continue;
                    }
                    DaltaVo.LogError("@LoadXML4111");
                    // The element name becomes the module name, so <Pay Url="x"/> becomes module
                    // "Pay" with key "Url".
                    DataModule module = DataModule.Create(m.Name);
                    DaltaVo.LogError("@LoadXML4112");
                    //载入属性值
                    foreach (XmlAttribute a in m.Attributes)
                    {
                        DaltaVo.LogError("@LoadXML41111");
                        module.AddData(a.Name, a.Value);
                        DaltaVo.LogError("@LoadXML41112");
                    }
                    DaltaVo.LogError("@LoadXML4113");
                    node.AddModule(module);
                    DaltaVo.LogError("@LoadXML4114");
                }
                DaltaVo.LogError("@LoadXML414");
                //添加到字典
                AddNode(node);
                DaltaVo.LogError("@LoadXML415");
            }

            DaltaVo.LogError("@LoadXML42");
        }
        Debug.LogError("@LoadXML5");
        // The current attribute is optional; without it the selection stays as it was.
        if (rootNode.Attributes["current"] == null)
        {
            return;
        }
        Debug.LogError("@LoadXML6");
        // Runs after all server elements are added, so it can name a node defined in the same
        // document; a name with no entry is only logged by the setter.
        CurConfig = (ServerInfoType)Enum.Parse(typeof(ServerInfoType), rootNode.Attributes["current"].Value);

    }
    private static DataNode ZALMERIO_INNER()
    {
        DataNode node = DataNode.Create(ServerInfoType.ZALMERIO_INNER);
        // Only this node has IPAllowance, TestServerAreaID and BestServerAreaID; area ids are
        // stored as strings under the key Url.
        return node.AddModule(DataModule.Create("Extend").AddData("IgnorePlatform", "true"))
            .AddModule(DataModule.Create("Server").AddData("ServerName", "192.168.1.220").AddData("ServerPort", "8302").AddData("Version", "0.0").AddData("ResVersion", "6.206"))
            .AddModule(DataModule.Create("SDK").AddData("Platform", "zalmerio").AddData("Class", "Sdkjzwl"))
            .AddModule(DataModule.Create("Agent").AddData("AgentID", "zalmerio"))
            .AddModule(DataModule.Create("Resource").AddData("Url", "http://192.168.1.220/"))
            .AddModule(DataModule.Create("APK").AddData("Url", "http://203.0.113.11/"))
            .AddModule(DataModule.Create("Voice").AddData("Url", "http://192.168.1.220:80/"))
            .AddModule(DataModule.Create("Pay").AddData("Url", "http://192.168.1.220:8002/web/order"))
            .AddModule(DataModule.Create("NolifyInfo").AddData("Url", "http://192.168.1.220:8001/ms/platUser/register"))
            .AddModule(DataModule.Create("LeaveMessage").AddData("Url", "http://192.168.1.220:8002/web/playerMsg/add"))
            .AddModule(DataModule.Create("Statistics").AddData("Url", "http://192.168.1.220:8004/ms_web/login/step/statistics"))
            .AddModule(DataModule.Create("ServerAreaID").AddData("Url", "1"))
            .AddModule(DataModule.Create("IPAllowance").AddData("Url", "http://192.168.1.220/ms_web/whiteController/ipTrue"))
            .AddModule(DataModule.Create("ErrorReport").AddData("Url", "http://192.168.1.220:8004/ms_web/game/client/error"))
            .AddModule(DataModule.Create("TestServerAreaID").AddData("Url", "0"))
            .AddModule(DataModule.Create("BestServerAreaID").AddData("Url", "2"));
    }
    private static DataNode ZALMERIO_OUT()
    {
        DataNode node = DataNode.Create(ServerInfoType.ZALMERIO_OUT);
        // The only built-in node with a PaySign module, and one of two with a ServerAreaID.
        return node.AddModule(DataModule.Create("Extend").AddData("IgnorePlatform", "true"))
            .AddModule(DataModule.Create("Server").AddData("ServerName", "203.0.113.12").AddData("ServerPort", "7303").AddData("Version", "6.8").AddData("ResVersion", "6.206"))
            .AddModule(DataModule.Create("SDK").AddData("Platform", "zalmerio").AddData("Class", "Sdkjzwl"))
            .AddModule(DataModule.Create("Agent").AddData("AgentID", "kj"))
            .AddModule(DataModule.Create("Resource").AddData("Url", "http://192.168.1.220/"))
            .AddModule(DataModule.Create("APK").AddData("Url", "http://203.0.113.11/"))
            .AddModule(DataModule.Create("Voice").AddData("Url", "http://203.0.113.11/"))
            .AddModule(DataModule.Create("Pay").AddData("Url", "http://pay.gameserver.example/web/order"))
            .AddModule(DataModule.Create("NolifyInfo").AddData("Url", "http://game.gameserver.example/ms/platUser/register"))
            .AddModule(DataModule.Create("LeaveMessage").AddData("Url", "http://game.gameserver.example/web/playerMsg/add"))
            .AddModule(DataModule.Create("Statistics").AddData("Url", "http://game.gameserver.example/ms_web/login/step/statistics"))
            .AddModule(DataModule.Create("ServerAreaID").AddData("Url", "5"))
            .AddModule(DataModule.Create("ErrorReport").AddData("Url", "http://game.gameserver.example/ms_web/game/client/error"))

            .AddModule(DataModule.Create("PaySign").AddData("Url", "http://game.gameserver.example/web/sign"))
         ;
    }
    private static DataNode PT()
    {
        DataNode node = DataNode.Create(ServerInfoType.PT);
        // PT and WYR have no Extend module, so IsIgnorePlatform returns false when either is
        // current.
        return node
            .AddModule(DataModule.Create("Server").AddData("ServerName", "account.gameserver.example").AddData("ServerPort", "9999").AddData("Version", "0.0").AddData("ResVersion", "2.0"))
            .AddModule(DataModule.Create("SDK").AddData("Platform", "pt").AddData("Class", "Sdkpt"))
            .AddModule(DataModule.Create("Agent").AddData("AgentID", "zalmerio"))
            .AddModule(DataModule.Create("Resource").AddData("Url", "http://cdn.gameserver.example/"))
            .AddModule(DataModule.Create("APK").AddData("Url", "http://cdn.gameserver.example/"))
            .AddModule(DataModule.Create("Voice").AddData("Url", "http://cdn.gameserver.example/"))
            .AddModule(DataModule.Create("Pay").AddData("Url", "http://game.gameserver.example/web/order"));
    }

    private static DataNode WYR()
    {
        DataNode node = DataNode.Create(ServerInfoType.WYR);
        return node
            .AddModule(DataModule.Create("Server").AddData("ServerName", "game2.gameserver.example").AddData("ServerPort", "9999").AddData("Version", "0.0").AddData("ResVersion", "2.0"))
            .AddModule(DataModule.Create("SDK").AddData("Platform", "83wan").AddData("Class", "Sdk83wan"))
            .AddModule(DataModule.Create("Agent").AddData("AgentID", "zalmerio"))
            .AddModule(DataModule.Create("Resource").AddData("Url", "http://cdn.gameserver.example/"))
            .AddModule(DataModule.Create("APK").AddData("Url", "http://cdn.gameserver.example/"))
            .AddModule(DataModule.Create("Voice").AddData("Url", "http://cdn.gameserver.example/"))
            .AddModule(DataModule.Create("Pay").AddData("Url", "http://game.gameserver.example/web/order"));
    }

    private static DataNode TEST()
    {
        DataNode node = DataNode.Create(ServerInfoType.TEST);
        // Pay is added twice with the same URL; the second AddModule replaces the first, leaving
        // one Pay module.
        return node.AddModule(DataModule.Create("Extend").AddData("IgnorePlatform", "true"))
            .AddModule(DataModule.Create("Server").AddData("ServerName", "203.0.113.13").AddData("ServerPort", "7301").AddData("Version", "3.0").AddData("ResVersion", "0.3"))
            .AddModule(DataModule.Create("SDK").AddData("Platform", "ceshijzwl").AddData("Class", "Sdkjzwl"))
            .AddModule(DataModule.Create("Agent").AddData("AgentID", "zalmerio"))
            .AddModule(DataModule.Create("Resource").AddData("Url", "http://192.168.1.220:80/"))
            .AddModule(DataModule.Create("APK").AddData("Url", "http://cdn.gameserver.example/"))
            .AddModule(DataModule.Create("Voice").AddData("Url", "http://cdn.gameserver.example/"))
            .AddModule(DataModule.Create("Pay").AddData("Url", "http://game.gameserver.example/web/order"))
            .AddModule(DataModule.Create("NolifyInfo").AddData("Url", "http://192.168.1.94:8080/ms/platUser/register"))
            .AddModule(DataModule.Create("Pay").AddData("Url", "http://game.gameserver.example/web/order"));
    }
    protected override string GetJavaClass()
    {
        return "com.zalmerio.common.ServerInfo";
    }

    /// <summary>
    /// True only when the current node has an Extend module whose IgnorePlatform value is exactly
    /// "true"; no selection, no module, no key or any other text, such as "True", gives false.
    /// </summary>
    internal static bool IsIgnorePlatform()
    {
        if (curDataNode == null)
        {
            return false;
        }
        DataModule module = curDataNode.GetModule("Extend");
        if (module == null)
        {
            return false;
        }
        string str = module.GetData("IgnorePlatform");
        if (str == null)
        {
            return false;
        }
        return str.Equals("true");
    }
}
