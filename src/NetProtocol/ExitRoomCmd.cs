/*
 * Declares the exit-room command under literal code 12004, equal to PackageType.EXIT_ROOM, with
 * room/player result and room-id entity.
 */
using PrireLin.Net.Protocol;

namespace NetProtocol
{
	[CmdAttribute(12004, typeof(ExitRoomResult), "退出房间")]
	public class ExitRoomCmd : Command
	{
	}

	public class ExitRoomResult
	{
		public int roomId;
		public long playerId;
	}

	public class ExitRoomEntity
	{
		public int roomId;
		public ExitRoomEntity(int roomId)
		{
			this.roomId = roomId;
		}
	}
}
