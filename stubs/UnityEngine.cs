// Stand-in for the Unity engine, which is not on these machines: only the members that src/storage.cs uses.
using System;
using System.IO;

namespace UnityEngine
{
    public class MonoBehaviour
    {
    }

    public static class SystemInfo
    {
        // This machine's own id: the system's machine id where it has one, else the machine name.
        public static string deviceUniqueIdentifier = File.Exists("/etc/machine-id")
            ? File.ReadAllText("/etc/machine-id").Trim()
            : Environment.MachineName;
    }
}

namespace UnityEngine.UI
{
    public class Text
    {
        public string text;
    }
}
