// Stand-in for the Fabric audio middleware, not Fabric itself: no sound device is driven. It keeps
// the set of sound events now playing, and every event posted, for the host and the tests to read.
using System.Collections.Generic;

namespace Fabric
{
    public class FabricManager
    {
        static readonly FabricManager instance = new FabricManager();
        public static FabricManager Instance { get { return instance; } }

        public readonly HashSet<string> playing = new HashSet<string>();
        public readonly List<string> posted = new List<string>();

        public void PostEvent(string eventName) { playing.Add(eventName); posted.Add(eventName); }
        public void StopEvent(string eventName) { playing.Remove(eventName); }
        /// <summary>Stops every sound now playing.</summary>
        public void Stop(float fadeTime) { playing.Clear(); }
    }
}
