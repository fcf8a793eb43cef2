/*
 * Serializable id, typeDesc and buildLocation row, with the same fields as FunctionIndexCfg.
 */
using System;

namespace Config
{
    [Serializable]
    public class FuncIndexCfg
    {
		public int id;
		public string typeDesc;
		public int buildLocation;
    }
}
