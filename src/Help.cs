namespace DeploymentUtilityUtil
{
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml.Linq;
	using System.IO;
	using NationalInstruments.TestStand.Interop.API;

	/// <summary>
	/// Utility functions for help file logic.
	/// </summary>
	internal static class Help
	{
		/// <summary>
		/// Whether or not the help file was successfully opened and processed.
		/// </summary>
		public static bool Initialized { get; set; }

		/// <summary>
		/// Maps a message code to its corresponding help topic (by just having the file name relative to the TOC
		/// folder.)  Note that if the help file couldn't be found, this value will be null.
		/// </summary>
		public static Dictionary<int, string> MessageCodeToTopicName { get; private set; }

		/// <summary>
		/// Initializes the member variables in this class when opening this utility library (at application load
		/// time.)  We need to read from the help file at this point because we are no longer able to access
		/// TestStandLauncher static functions once the application has been shut down to display help.
		/// </summary>
		static Help()
		{
			// Stays false, and MessageCodeToTopicName stays null, when the help file is absent.
			Initialized = false;
			string helpPath = Path.Combine(DeploymentUtilityHelper.MyEngine.GetTestStandPath((TestStandPaths)8), "Tools", "Deployment Utility", "Help.xml");
			if (File.Exists(helpPath))
			{
				MessageCodeToTopicName = new Dictionary<int, string>();
				// An exception thrown in a static constructor comes out as
				// TypeInitializationException and leaves this class unusable.
				var helpXml = XElement.Load(helpPath);
				foreach (XElement element in helpXml.Elements("message"))
				{
					// Each message needs numeric code and filename elements. Otherwise parsing
					// throws, and a repeated code makes Add throw.
					int code = int.Parse(element.Element("code").Value);
					string fileName = element.Element("filename").Value;
					MessageCodeToTopicName.Add(code, fileName);
				}

				// This is set only after every entry is read, so true means the whole map is
				// loaded.
				Initialized = true;
			}
		}
	}
}
