using System.Collections.Generic;

namespace Renrafen.ToolBox.Tool.CloudSnatch
{
    /// <summary>
    /// The snatchers the tools bring, one per platform; a later one for the same platform
    /// replaces the earlier.
    /// </summary>
    public static class SnatcherFactory
    {
        private static readonly object lockObj = new object();

        private static Dictionary<int, BaseSnatcher> dicSnatcher = new Dictionary<int, BaseSnatcher>();

        public static void Initial(int sysId, BaseSnatcher snatcher)
        {
            lock (lockObj)
            {
                dicSnatcher[sysId] = snatcher;
            }
        }

        /// <summary>
        /// Whether a snatcher of the platform has been registered.
        /// </summary>
        public static bool IsInitial(int sysId)
        {
            lock (lockObj)
            {
                return dicSnatcher.ContainsKey(sysId) && dicSnatcher[sysId] != null;
            }
        }

        /// <summary>
        /// Null when no snatcher of the platform has been registered.
        /// </summary>
        public static BaseSnatcher GetSnatcher(int sysId)
        {
            lock (lockObj)
            {
                BaseSnatcher snatcher;
                dicSnatcher.TryGetValue(sysId, out snatcher);
                return snatcher;
            }
        }
    }
}
