// Stand-in for the Master Server Toolkit: the room info a client gets from the master server.
using System.Collections.Generic;

namespace MasterServerToolkit.MasterServer
{
    public class MstProperties
    {
        private readonly Dictionary<string, bool> _values = new();
        public bool AsBool(string key, bool defValue) => _values.TryGetValue(key, out bool value) ? value : defValue;
        public void Set(string key, bool value) => _values[key] = value;
    }

    public class GameInfoPacket
    {
        public MstProperties Properties { get; } = new();
    }
}
