/*
 * From Start onward, reads the used heap size into a local once per second, in whole megabytes
 * truncated by integer division.
 */
using UnityEngine;
using PrireLin.Managers;

public class SystemAnalyze : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        InvokeRepeating("MemoryAnalyze", 0, 1);
    }

    void MemoryAnalyze()
    {
        uint MemoryAlloc = Profiler.usedHeapSize / 1024 / 1024;
    }
}
