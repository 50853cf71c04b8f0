// Stand-in for the TestStand engine (NationalInstruments.TestStand.Interop.API), which is not available here.
// Every TestStand path is the folder TestStand/ beside the running assembly; resource strings are read from the
// TestStand-format string files in TestStand/Components/Language/English/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace NationalInstruments.TestStand.Interop.API
{
    public enum TestStandPaths
    {
        TestStandPath_TestStand,
        TestStandPath_TestStandPublic,
        TestStandPath_TestStandLocalAppData,
        TestStandPaths_UserDir
    }

    public interface IEngine
    {
        string GetTestStandPath(TestStandPaths pathType);

        string GetResourceString(string category, string symbol, string defaultString, out object found);

        void DoDotNetGarbageCollection(int millisecondsToWait);
    }

    public class Engine : IEngine
    {
        private static readonly Regex SectionLine = new Regex(@"^\s*\[(.+)\]\s*$");
        private static readonly Regex StringLine = new Regex(@"^\s*([^=]+?)\s*=\s*""(.*)""\s*$");

        private readonly Dictionary<string, string> strings = new Dictionary<string, string>();

        public Engine()
        {
            string languageFolder = Path.Combine(GetTestStandPath(TestStandPaths.TestStandPath_TestStand), "Components", "Language", "English");
            if (!Directory.Exists(languageFolder))
            {
                return;
            }

            foreach (string file in Directory.GetFiles(languageFolder, "*.ini"))
            {
                string category = string.Empty;
                foreach (string line in File.ReadAllLines(file))
                {
                    Match section = SectionLine.Match(line);
                    Match text = StringLine.Match(line);
                    if (section.Success)
                    {
                        category = section.Groups[1].Value;
                    }
                    else if (text.Success)
                    {
                        strings[category + "\0" + text.Groups[1].Value] = text.Groups[2].Value.Replace("\\n", "\n").Replace("\\\"", "\"");
                    }
                }
            }
        }

        /// <summary>
        /// The pathType argument is ignored here, so every path type gives the same folder, unlike
        /// TestStand, which returns a different folder for each TestStandPaths value.
        /// </summary>
        public string GetTestStandPath(TestStandPaths pathType)
        {
            return Path.Combine(Path.GetDirectoryName(new Uri(typeof(Engine).Assembly.CodeBase).LocalPath), "TestStand");
        }

        public string GetResourceString(string category, string symbol, string defaultString, out object found)
        {
            string text;
            found = strings.TryGetValue(category + "\0" + symbol, out text);
            return (bool)found ? text : defaultString;
        }

        public void DoDotNetGarbageCollection(int millisecondsToWait)
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }
}
