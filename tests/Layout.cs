using System;
using System.IO;
using Xunit;

// The tests share the working directory and the game's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    static class Layout
    {
        /// <summary>
        /// Makes a new folder laid out as UFOs.exe's output, with the named files of the test
        /// output in its plugins/, and makes it the working directory.
        /// </summary>
        public static string Folder(params string[] plugins)
        {
            string bin = Path.GetDirectoryName(typeof(Layout).Assembly.Location);
            string dir = Path.Combine(Path.GetTempPath(), "ufos-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "plugins"));
            File.Copy(Path.Combine(bin, "parameters.xml"), Path.Combine(dir, "parameters.xml"));
            foreach (string file in Directory.GetFiles(Path.Combine(bin, "data"), "*", SearchOption.AllDirectories))
            {
                string copy = Path.Combine(dir, file.Substring(bin.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            foreach (string plugin in plugins)
                File.Copy(Path.Combine(bin, plugin), Path.Combine(dir, "plugins", plugin));
            Directory.SetCurrentDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Puts the shipped parameters back for the tests that follow.
        /// </summary>
        public static void Defaults()
        {
            Folder();
            Parameters.LoadParameters();
        }
    }
}
