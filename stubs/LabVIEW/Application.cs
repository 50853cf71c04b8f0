// Stand-in for LabVIEW's ActiveX server (namespace LabVIEW), which is not available here:
// opening a project or a library prints what was opened.
using System;

namespace LabVIEW
{
    public class Project
    {
    }

    public class Library
    {
    }

    public class Application
    {
        public Project OpenProject(string path)
        {
            Console.WriteLine("LabVIEW: opened project " + path);
            return new Project();
        }

        public Library OpenLibrary(string path)
        {
            Console.WriteLine("LabVIEW: opened library " + path);
            return new Library();
        }
    }
}
