using System.Collections.Generic;
using System.Text;

/// <summary>
/// Builds a property text: Add stores the values by key, each Push appends its line with #v0, #v1,
/// ... replaced by the values of its keys (a line whose keys are not all stored is left out), and
/// Output gives the text.
/// </summary>
public class PropertyManager<TKey, TValue>
{
    private Dictionary<TKey, TValue> _values = new Dictionary<TKey, TValue>();
    private StringBuilder _output = new StringBuilder();

    public void Add(TKey key, TValue value)
    {
        _values[key] = value;
    }

    public void Push(TKey key, string format)
    {
        Push(new TKey[] { key }, format);
    }

    public void Push(TKey[] keys, string format)
    {
        string line = format;
        for (int i = 0; i < keys.Length; i++)
        {
            TValue value;
            if (!_values.TryGetValue(keys[i], out value))
            {
                return;
            }
            line = line.Replace("#v" + i, value.ToString());
        }
        _output.Append(line);
    }

    public string Output()
    {
        return _output.ToString();
    }
}
