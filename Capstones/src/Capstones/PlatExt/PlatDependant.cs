using UnityEngine;

namespace Capstones.PlatExt
{
    public static class PlatDependant
    {
        /// <summary>Devices with less than this much system memory (MB) count as low-end.</summary>
        public const int LowEndMemorySize = 2048;

        public static bool IsLowEndDevice()
        {
            return SystemInfo.systemMemorySize < LowEndMemorySize;
        }
    }
}
