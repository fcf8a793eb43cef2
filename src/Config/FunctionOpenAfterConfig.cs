/*
 * Serializable pairing of an lv int with a list of fmId integers.
 */
using System;
using System.Collections.Generic;

namespace Config
{
    [Serializable]
    public class FunctionOpenAfterConfig
    {
		public int lv;
		public List<int> fmId;
    }
}
