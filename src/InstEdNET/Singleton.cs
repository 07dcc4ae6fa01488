using System.Collections.Generic;

namespace InstEdNET
{
    partial class Singleton
    {
        public Dictionary<string, string> properties;

        /// <summary>
        /// Reads the licence file through the host's licence service, which throws for an invalid
        /// file. With ask_for_file the user chooses the file first, and cancelling gives null;
        /// otherwise the file beside the plug-in is read.
        /// </summary>
        public static Singleton initialize(bool ask_for_file)
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(Singleton).Assembly.Location), "license.txt");
            if (ask_for_file)
            {
                PathDialog d = new PathDialog("License", "Select your license file.", path);
                if (d.ShowDialog() != true)
                    return null;
                path = d.Path;
            }
            Singleton s = new Singleton();
            s.properties = InstEd.LicenseService.read(path);
            return s;
        }

        /// <summary>
        /// Parameterless overload that forwards to initialize(true).
        /// </summary>
        public static Singleton initialize()
        {
            return Singleton.initialize(true);
        }
    }
}
