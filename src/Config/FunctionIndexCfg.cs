/*
 * Serializable row of an id, a typeDesc string and a buildLocation int.
 */
using System;

namespace Config
{
    [Serializable]
    public class FunctionIndexCfg
    {
		public int id;
		public string typeDesc;
		public int buildLocation;
    }
}
