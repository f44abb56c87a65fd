using System;
using System.IO;
using System.Linq;

namespace Navigator.Conversion.Tests
{
    /// <summary>A folder under the system temp path, removed with everything in it.</summary>
    internal sealed class TempFolder : IDisposable
    {
        public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "navconv_" + Guid.NewGuid().ToString("N"));

        public TempFolder() { Directory.CreateDirectory(Path); }

        public string File(string name, params string[] lines)
        {
            Directory.CreateDirectory(System.IO.Path.Combine(Path, "in"));
            string file = System.IO.Path.Combine(Path, "in", name);
            System.IO.File.WriteAllText(file, string.Join("\r\n", lines));
            return file;
        }

        /// <summary>Every file below the folder but the inputs, relative to it.</summary>
        public string[] Files()
        {
            return Directory.GetFiles(Path, "*", SearchOption.AllDirectories).Select(f => f.Substring(Path.Length + 1)).Where(f => !f.StartsWith("in/")).OrderBy(f => f).ToArray();
        }

        public void Dispose() { Directory.Delete(Path, true); }
    }
}
