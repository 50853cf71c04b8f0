using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using NationalInstruments.TestStand.Interop.API;



namespace DeploymentUtilityUtil
{
    public abstract class DeploymentUtilityHelper
    {

        public static readonly string DEFAULT_TRANSLATE_CATEGORY = "DISTRIBUTION_WIZARD_LOG";
        /// <summary>
        /// A flag that allows accessor methods to check that they've been disposed. This is to work around a race condition where
        /// a thread shuts down between the while loops that check isBusy and the time it actually shuts down.
        /// </summary>
        public static bool Disposed { get; set; }

        /// <summary>
        /// Provides access to the single pcore engine that we've got here. Accesses need to be wrapped in a "if(!isbusy)" clause or your
        /// thread will crash.
        /// </summary>
        public static IEngine MyEngine { get; set; }

        /// <summary>
        /// Runs the engine's .NET garbage collection before the COM reference is released. Nulling
        /// MyEngine afterwards makes a second call a no-op and makes Translate fall back to the raw
        /// symbol.
        /// </summary>
        public static void ShutdownEngine()
        {
            if (MyEngine != null)
            {
                MyEngine.DoDotNetGarbageCollection(0);
                Marshal.ReleaseComObject(MyEngine);
                MyEngine = null;
            }
        }
        /// <summary>
        /// Localizes & shows an error dialog
        /// </summary>
        /// <param name="text">The symbol we want to translate</param>
        /// <param name="args">Any extra args this error needs - use String.Format syntax</param>
        public static void ShowErrorDialog(IWin32Window owner, string text, params object[] args)
        {
            string title = Translate("ERROR");
            string message = Translate(text, args);

            MessageBox.Show(owner, message, title,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }


        /// <summary>
        /// Translates a category from within the .net layer. Check HelperCode/ResourceSymbols.cs
        /// to find the constant you want to use.
        /// </summary>
        /// <param name="symbol">The symbol to translate</param>
        /// <param name="args">The substitution parameters, if needed (using String.Format synatx)</param>
        /// <returns>the translated category</returns>
        public static string Translate(string symbol, params object[] args)
        {
            // With no engine, or after Disposed is set, the symbol comes back as is and args are
            // not substituted.
            if (Disposed || MyEngine == null)
                return symbol;

            object isSymbol;
            string translated = MyEngine.GetResourceString(DEFAULT_TRANSLATE_CATEGORY, symbol, "", out isSymbol);
            // isSymbol is true only when the category holds the symbol. Only then are args
            // formatted in, so the translated text must be a valid String.Format pattern. Bare
            // "\n" in it is turned into the platform newline.
            if ((bool)isSymbol)
                return String.Format(translated, args).Replace("\n", Environment.NewLine);
            else
                return symbol;
        }

        /// <summary>
        /// Sums file lengths in bytes, recursing into subfolders. A missing folder counts as 0. A
        /// float holds whole numbers exactly only up to 16,777,216, so larger totals are
        /// approximate.
        /// </summary>
        public static float CalculateFolderSize(string folder)
        {
            float folderSize = 0.0F;

            if (Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder))
                {
                    // Check if file exists to avoid FileNotFoundExceptions from already deleted files
                    if (File.Exists(file))
                    {
                        FileInfo fileInfo = new FileInfo(file);

                        folderSize += fileInfo.Length;
                    }
                }

                foreach (string subFolder in Directory.GetDirectories(folder))
                {
                    folderSize += CalculateFolderSize(subFolder);
                }
            }

            return folderSize;
        }
        

        /// <summary>
        /// Each element becomes a child named elementName with the element as its content. A null
        /// sequence gives an empty list element rather than null.
        /// </summary>
        public static System.Xml.Linq.XElement ListToXML<T>(IEnumerable<T> elements, System.Xml.Linq.XNamespace ts, string listName, string elementName)
        {
            System.Xml.Linq.XElement listElement = new System.Xml.Linq.XElement(ts + listName);
            if (elements != null)
            {
                foreach (T t in elements)
                {
                    listElement.Add(new System.Xml.Linq.XElement(ts + elementName, t));
                }
            }
            return listElement;
        }

        /// <summary>
        /// Overload for exportable items, where each item builds its own XML in the given
        /// namespace. A null sequence gives an empty list element.
        /// </summary>
        public static System.Xml.Linq.XElement ListToXML<T>(IEnumerable<T> elements, System.Xml.Linq.XNamespace ts, string listName) where T : IXMLExportable
        {
            System.Xml.Linq.XElement listElement = new System.Xml.Linq.XElement(ts + listName);
            if (elements != null)
            {
                foreach (T t in elements)
                {
                    listElement.Add(t.GetExportXML(ts));
                }
            }
            return listElement;
        }


        /// <summary>
        /// Fills DisplayChildren with bare file names, matching Children in count and order. Any
        /// earlier DisplayChildren list is replaced.
        /// </summary>
        public static void AddPathTooltipsToListLogMessage(ref ListLogMessage listLogMessage)
        {
            listLogMessage.DisplayChildren = new List<string>(listLogMessage.Children.Count);
            foreach (string child in listLogMessage.Children)
            {
                string fileName = GetFileNameNoCheck(child);
                listLogMessage.DisplayChildren.Add(fileName);
            }
        }

        /// <summary>
        /// Returns the text after the last directory, alternate or volume separator, for example
        /// "C:\dir\a.vi" gives "a.vi" and "C:" gives "". A path ending in a separator gives "". A
        /// path with no separator comes back unchanged, and null stays null.
        /// </summary>
        internal static string GetFileNameNoCheck(string path)
        {
            string result = path;
            if (path != null)
            {
                int length = path.Length;
                int i = length;
                while (--i >= 0)
                {
                    char ch = path[i];
                    if (ch == Path.DirectorySeparatorChar
                        || ch == Path.AltDirectorySeparatorChar
                        || ch == Path.VolumeSeparatorChar)
                    {
                        return path.Substring(i + 1, length - i - 1);
                    }
                }
            }
            if (path != null && path.Length > 0)
            {
                return path;
            }
            return result;
        }

    }
}
