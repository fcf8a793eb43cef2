// Server messages and structures, written from their callers: public fields in wire order.
using PrireLin.Net.Protocol;

namespace NetProtocol
{
	public class AreaServerListReq
	{
		public int area_id;
	}

	public class AreaServerListResp
	{
		public int area_id;
		/// <summary>
		/// AreaServerListResp, PageServerListResp and ServerListResp all carry server_list as a
		/// ServerInfo array. Only AreaServerListResp puts another field before it.
		/// </summary>
		public ServerInfo[] server_list;
	}

	public class PageServerListReq
	{
		public int page;
		public string platform;
		public int area_id;
	}

	public class PageServerListResp
	{
		public ServerInfo[] server_list;
		public int page;
	}

	public class ServerInfo
	{
		public int server_id;
		public int status;
		public int special_status;
		public string version;
		public string server_name;
		public string ip;
		public string resource_version;
		/// <summary>
		/// port comes after the five strings, so a reader must consume all of them before reaching
		/// it.
		/// </summary>
		public int port;
	}

	public class ServerListReq
	{
		public int[] server_ids;
		public string platform;
		public string version;
		public int area_id;
	}

	public class ServerListResp
	{
		public ServerInfo[] server_list;
		public int page;
	}

	/// <summary>
	/// Ties code 10032 to AreaServerListResp, and the next two do the same for 10031 and 10030, so
	/// a reply's code selects the class its body is read into.
	/// </summary>
	[Cmd(10032, typeof(AreaServerListResp))]
	class AreaServerListRespCommand : Command { }

	[Cmd(10031, typeof(PageServerListResp))]
	class PageServerListRespCommand : Command { }

	[Cmd(10030, typeof(ServerListResp))]
	class ServerListRespCommand : Command { }
}
