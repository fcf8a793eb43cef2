// Stand-in for the UC platform SDK plug-in (UCGameSdk, its UCConfig settings and the UCCallbackMessage
// component that receives its callbacks), as SdkUC calls it. Sign-in and payment are not rebuilt:
// the calls only take their arguments; login signs no one in and pay answers nothing (unpaid).
// It lives with the engine plug-ins because its callback receiver is a component.
using UnityEngine;

public class UCCallbackMessage : MonoBehaviour
{
}

public static class UCConfig
{
	public static int logLevel;
	public static int orientation;
	public static bool loginUISwitch;
	public static int cpid;
	public static int gameid;
	public static int serverid;
	public static string servername = string.Empty;
	public static bool enablePayHistory;
	public static bool enableLogout;
}

public static class UCGameSdk
{
	public static void setLogLevel(int logLevel) { }
	public static void setOrientation(int orientation) { }
	public static void setLoginUISwitch(bool loginUISwitch) { }
	public static void initSDK(bool debugMode, int logLevel, int cpid, int gameid, int serverid, string servername, bool enablePayHistory, bool enableLogout) { }
	public static void login(bool enableGameAccount, string gameUserName) { }
	public static void pay(bool allowContinuousPay, float amount, int serverId, string roleId, string roleName, string grade, string customInfo, string notifyUrl) { }
	public static void submitExtendData(string dataType, string dataStr) { }
}
