/// <summary>
/// Total suit bonus for one description placeholder: its 1-based position, its "add" or "mul" type
/// and its summed value.
/// </summary>
public class skillsuitData_s {
    public int postion;
    public string type;
    public int value;
}
