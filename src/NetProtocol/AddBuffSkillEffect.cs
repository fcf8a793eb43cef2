/*
 * Binds the add-buff skill-effect packet code to a bodyless command, naming
 * AddBuffSkillEffectResult, with target, map position, effect id and expiry time, as its result
 * type.
 */
using NetProtocol;
using PrireLin.Net.Protocol;

namespace NetProtocol
{
	/// <summary>
	/// 增加buff效果
	/// </summary>
	[CmdAttribute(PackageType.SKILL_EFFECT_ADD_BUFF, typeof(AddBuffSkillEffectResult), "增加buff效果")]
	public class AddBuffSkillEffect : Command
	{
	}

	public class AddBuffSkillEffectResult
	{
		public byte targetType;
		public long targetId;
		public short posX;              // buff 所在坐标
		public short posY;
		public long effectId; //效果ID
		public int deadTime;  //失效时间
	}
}
