/*
 * Declares cross fight requests; three carry no field, and only CrossFightRegisterReq holds data,
 * a short id of the same type as CrossFightRegisterResp.id.
 */
namespace NetProtocol
{
	public class CrossFightEnterReq
	{
		public CrossFightEnterReq()
		{
		}
	}

	public class CrossFightMineHandReq
	{
		public CrossFightMineHandReq()
		{
		}
	}

	public class CrossFightQuitReq
	{
		public CrossFightQuitReq()
		{
		}
	}

	public class CrossFightRegisterReq
	{
		public short id;

		public CrossFightRegisterReq()
		{
		}
	}
}
