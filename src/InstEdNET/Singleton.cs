using System.Collections.Generic;

namespace InstEdNET
{
    partial class Singleton
    {
        public Dictionary<string, string> properties;

        /// <summary>
        /// Parameterless overload that forwards to initialize(true).
        /// </summary>
        public static Singleton initialize()
        {
            return Singleton.initialize(true);
        }
    }
}
