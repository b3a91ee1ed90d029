using System;
using System.IO;

namespace IxteRel.Tests
{
    // Copies the sample recording into a fresh folder, so a saved .ANTR never leaks between tests.
    static class TestFiles
    {
        public static string Recording(string name = "A-01")
        {
            string dir = Path.Combine(Path.GetTempPath(), "ixterel-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name + ".ANTX");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "A-01.ANTX"), path);
            return path;
        }
    }
}
