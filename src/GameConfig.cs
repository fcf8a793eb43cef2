/*
 * Holds global game settings as constants and static fields: server endpoints, per-platform asset
 * paths, login identity and gameplay tuning values. The path properties check Application.platform
 * on every read and pick an Android, iOS or fallback "pc" layout. The mutable statics start with
 * the defaults shown and keep whatever was last assigned, so readers see shared state. isMagic is
 * the only member here that derives a value from other state.
 */
using NetProtocol;
using UnityEngine;

public class GameConfig
{
	public const bool IS_DEBUG = true;
	public const string IP = "192.168.1.90"; 
    public const int PORT = 8301;
	public const string HOST = "http://192.168.1.22/uproject/";
	public const string CFG = "/config.xml";
	public const bool isOpenGM = false;
	public const bool isShowFPS = false;
    public const string PAY_URL = "http://192.168.1.28:8080/xpay/pay/alipay/req_pay.do?";

    public static ServerInfo nServerInfo;
    public static string KeyTicket = string.Empty;
    public static string GameVersion = "201507201940";

    public static string CACHE_ASSETS_PATH
    {
        // The trailing slash lets callers append a relative file name directly.
        get { return Application.persistentDataPath + "/"; }
    }

    public static string ASSET_PATH_PREFIX
    {
        get
        {
            // Every platform other than Android and the iPhone player, including the editor, falls
            // through to "pc".
            if (Application.platform == RuntimePlatform.Android) return "android";
            if (Application.platform == RuntimePlatform.IPhonePlayer) return "ios";
            return "pc";
        }
    }

    public static string DATA_PATH_EX {
        get
        {
            // Android streaming assets sit inside the APK, so a jar: URL is used, where the part
            // after "!" is the path inside the archive; each branch adds the same platform folder
            // that ASSET_PATH_PREFIX returns.
            if (Application.platform == RuntimePlatform.Android)
                return "jar:file://" + Application.dataPath + "!/assets/android/";
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
                return "file:///" + Application.dataPath + "/Raw/ios/";
            else
            {
                return "file://" + Application.dataPath + "/StreamingAssets/pc/";
            }
        }
    }

    public static string DATA_PATH
    {
        get
        {
            if (Application.platform == RuntimePlatform.Android)
                return "jar:file://" + Application.dataPath + "!/assets/";
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
                return Application.dataPath + "/Raw/";
            else
            {
                return "file://" + Application.dataPath + "/StreamingAssets/";
            }
        }
    }
    public const float MAP_GRID_SIZE = 0.09375f;

    public static bool nIsGameBegin = false;

    public static bool ENABLE_AUTO_ATK = false;

    public static bool isSocketConnect;

    public static string loginPlayerName;
    public static int loginPlayerID;
    public static int loginAccountID;
    public static string accountName;
    public static int playerStartDepth = 100;
    public static string playerViewCfg = "Atlas/Avatar/";

    public static int FRAME_RATE = 24;
    public static float JOY_SPEED = 12;

    public static long INVISIBLE_BUFF_ID = 1005;
    public static long FREEZEN_BUFF_ID = 1006;
    public static long SUMMON_BUFF_ID = 1007;

    public static float MAX_VIEW_PORT = 10;

    public static int yellowNameLimit = 50;
    public static int redNameLimit = 299;
    public static bool isMagic
    {
        get
        {
            // True only when loginPlayerID is exactly 12 or 14; any other value, including the
            // default 0, gives false.
            return (GameConfig.loginPlayerID == 12 || GameConfig.loginPlayerID == 14);
        }
    }
}
