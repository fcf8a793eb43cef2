// Task messages and structures, written from their callers: public fields in wire order.
using PrireLin.Net.Protocol;

namespace NetProtocol
{
	/// <summary>
	/// Has no fields, so it carries nothing beyond its message code.
	/// </summary>
	public class DailyTaskFinishReq
	{
	}

	public class DailyTaskInfoResp
	{
		public int max_times;
		public int finish_times;
		public int reward_times;
		public int star;
	}

	public class DailyTaskOneKeyReq
	{
		public int type;
	}

	public class DailyTaskRefreshReq
	{
	}

	public class DailyTaskRewardReq
	{
	}

	public class DailyTaskStarRefreshReq
	{
	}

	public class TaskAcessReq
	{
		/// <summary>
		/// task_id is a long, the same width as TaskInfo.id and TaskRewardReq.task_id.
		/// </summary>
		public long task_id;
	}

	public class TaskAcessResp
	{
		public int result;
	}

	public class TaskGoonTaskReq
	{
	}

	public class TaskInfo
	{
		public int tid;
		public int status;
		public long id;
		public TaskTargetProgress[] target;
		/// <summary>
		/// type is the last field, after the variable-length target array, so its position on the
		/// wire shifts with the number of targets.
		/// </summary>
		public byte type;
	}

	public class TaskListResp
	{
		public int day_count;
		public int max_count;
		public int buy_count;
		public int max_buy_count;
		public int type;
		public TaskInfo[] list;
	}

	public class TaskOneKeyRewardResp
	{
		public int all_exp;
		public int all_bind_coin;
	}

	public class TaskRewardReq
	{
		public long task_id;
		public int draw_type;
	}

	public class TaskRewardResp
	{
		public int result;
	}

	public class TaskTalkReq
	{
		public int id;
		public int index;
		public int type;
	}

	public class TaskTargetTransferReq
	{
		/// <summary>
		/// An int, unlike the long task_id of TaskAcessReq and TaskRewardReq, so an id above
		/// 2147483647 cannot be sent here.
		/// </summary>
		public int task_id;
	}

	public class TaskTargetTransferResp
	{
	}

	public class TaskVipBuyDayCountReq
	{
		public int count;
	}

	public class TaskVipBuyDayCountResp
	{
		public int result;
	}

	public class TaskVipFinishAllTaskReq
	{
		/// <summary>
		/// A byte, so it holds 0 to 255.
		/// </summary>
		public byte mulriple;
	}

	public class TaskVipFinishAllTaskResp
	{
		public int result;
	}

	public class TaskVipFinishTaskReq
	{
	}

	public class TaskTargetProgress
	{
		public int type;
		public int srcnum;
		public int destnum;
	}
}
