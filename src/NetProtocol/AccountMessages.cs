// Account messages and structures, written from their callers: public fields in wire order.
using PrireLin.Net.Protocol;

namespace NetProtocol
{
	/// <summary>
	/// sex is a byte here but an int in RoleSnapshot, and career is a short here but an int there.
	/// Copying career from a snapshot into this request therefore needs an explicit cast.
	/// </summary>
	public class AccountCreateRoleReq
	{
		public byte sex;
		public short career;
		public string user_name;
		public string device;
	}

	public class AccountEnterReq
	{
		public string device;
		public long user_id;
	}

	public class AccountEnterResp
	{
		public int code;
		public string quick_login_key;
	}

	public class AccountLoginReq
	{
		public string account_name;
		public int login_type;
		public string platform;
		public string agent_id;
		public string ticket;
		public int server_no;
	}

	public class AccountLoginResp
	{
		public int result;
		/// <summary>
		/// Each entry is a RoleSnapshot, which is declared further down this file.
		/// </summary>
		public RoleSnapshot[] role_list;
	}

	public class AccountLogoutResp
	{
		public int reason;
	}

	public class AccountQuickEnterReq
	{
		public long user_id;
		public string account_name;
		public string platform;
		public string agent_id;
		public string quick_login_key;
	}

	public class CenterAccountLoginReq
	{
		public string account_name;
		public string password;
		public string login_key;
		public string platform;
		public string agent_id;
	}

	public class CenterAccountLoginResp
	{
		public int result;
		public string greeting;
		public string ticket;
		public string account;
	}

	/// <summary>
	/// This type has no fields, yet code 10007 below is bound to it, so that reply maps to a type
	/// that holds no data.
	/// </summary>
	public class ChangeRoleResp
	{
	}

	public class HeartBeatResp
	{
		public long timestamp;
	}

	public class RandomNameReq
	{
		public byte sex;
	}

	public class RandomNameResp
	{
		public string name;
	}

	public class RoleSnapshot
	{
		public long user_id;
		public string user_name;
		public int career;
		/// <summary>
		/// A byte, so the level held here ranges from 0 to 255.
		/// </summary>
		public byte level;
		public int sex;
	}

	/// <summary>
	/// Only the response types get a code here. Each of these classes has an empty body and exists
	/// to carry its Cmd attribute. Each class name must be unique within NetProtocol.
	/// </summary>
	[Cmd(10004, typeof(AccountEnterResp))]
	class AccountEnterRespCommand : Command { }

	[Cmd(10000, typeof(AccountLoginResp))]
	class AccountLoginRespCommand : Command { }

	[Cmd(10020, typeof(AccountLogoutResp))]
	class AccountLogoutRespCommand : Command { }

	[Cmd(10011, typeof(CenterAccountLoginResp))]
	class CenterAccountLoginRespCommand : Command { }

	[Cmd(10007, typeof(ChangeRoleResp))]
	class ChangeRoleRespCommand : Command { }

	[Cmd(10006, typeof(HeartBeatResp))]
	class HeartBeatRespCommand : Command { }

	[Cmd(10002, typeof(RandomNameResp))]
	class RandomNameRespCommand : Command { }
}
