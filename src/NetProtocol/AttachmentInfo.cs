namespace NetProtocol
{
	/// <summary>
	/// Mail attachment; no goes back to the server; bind ranges from 0 to 4.
	/// </summary>
	public class AttachmentInfo
	{
		// 唯一编号，使用向获取时因该带上
		public long id;
		// 附件编号，发给服务器时候带上
		public byte no;
		// 金币，元宝，药水等虚拟物品的ID
		public long gid;
		// 数量
		public int num;
		// 0:不绑定，1：绑定，2：使用绑定物品，3：拾取绑定物品，4：不可交易
		public byte bind;
		// 如果是装备的话洗练等级
		public byte strength;
		// 如果是装备的幸运值
		public byte lucky;
		// 保存物品显示信息
		public GoodsInfoList info;
	}
}
