/// <summary>
/// The skill study dialog's names; SkillStatus is SkillInfo.status: 1 learned, 2 not yet (a 2 that
/// turns 1 is a newly learned skill in SkillManager).
/// </summary>
public class NewSkillStudyDialog
{
	public enum SkillStatus
	{
		LEARNED = 1,
		UNKNOW = 2,
	}
}
