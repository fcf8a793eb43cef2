// Practice messages and structures, written from their callers: public fields in wire order.
using PrireLin.Net.Protocol;

namespace NetProtocol
{
	public class PracticeOpenReq
	{
		public int id;
	}

	public class PracticeOpenResp
	{
	}

	public class PracticePracticeResp
	{
	}

	public class PracticeQueryResp
	{
		public int id;
		public int level;
	}

	public class PracticeProgress
	{
		public int progress;
		public int critical;
	}
}
