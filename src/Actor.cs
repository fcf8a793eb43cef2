using Config;

/// <summary>
/// An acting character; Job holds the careers as ConfigGroup.CAREER_* numbers them.
/// </summary>
public class Actor
{
	public enum Job
	{
		ANY = ConfigGroup.CAREER_UNLIMITED,
	}
}
