/// <summary>
/// A pair of values (the runtime the game was written for had no System.Tuple); Create makes one.
/// </summary>
public class Tuple<T1, T2>
{
    public T1 Item1;
    public T2 Item2;

    public static Tuple<T1, T2> Create(T1 item1, T2 item2)
    {
        Tuple<T1, T2> tuple = new Tuple<T1, T2>();
        tuple.Item1 = item1;
        tuple.Item2 = item2;
        return tuple;
    }
}

/// <summary>
/// Three values; Create makes one.
/// </summary>
public class Tuple<T1, T2, T3>
{
    public T1 Item1;
    public T2 Item2;
    public T3 Item3;

    public static Tuple<T1, T2, T3> Create(T1 item1, T2 item2, T3 item3)
    {
        Tuple<T1, T2, T3> tuple = new Tuple<T1, T2, T3>();
        tuple.Item1 = item1;
        tuple.Item2 = item2;
        tuple.Item3 = item3;
        return tuple;
    }
}
