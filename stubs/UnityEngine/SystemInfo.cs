// Stand-in for Unity's SystemInfo, answered from this machine.
using System;
using System.IO;

namespace UnityEngine
{
    public static class SystemInfo
    {
        /// <summary>This machine's id (/etc/machine-id), else its name.</summary>
        public static string deviceUniqueIdentifier { get { return Read("/etc/machine-id") ?? Environment.MachineName; } }

        /// <summary>The machine's product name, else "n/a" as Unity answers when it can't tell.</summary>
        public static string deviceModel { get { return Read("/sys/class/dmi/id/product_name") ?? "n/a"; } }

        static string Read(string path)
        {
            string s = File.Exists(path) ? File.ReadAllText(path).Trim() : "";
            return s.Length > 0 ? s : null;
        }
    }
}
