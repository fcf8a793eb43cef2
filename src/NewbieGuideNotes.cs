/// <summary>
/// No notification names are defined for the guide.
/// </summary>
public class NewbieGuideNotes {

} // class
