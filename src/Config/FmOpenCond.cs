/*
 * Serializable pair of fmOpenWay and fmOpenAtom strings; FunctionOpenCfg keeps lists of these.
 */
using System;

namespace Config
{
    [Serializable]
    public class FmOpenCond
    {
		public string fmOpenWay;
		public string fmOpenAtom;
    }
}
