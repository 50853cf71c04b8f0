namespace DeploymentUtilityUtil
{
	using LabVIEW;
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Linq;
	using System.IO;

	/// <summary>
	/// A utility class for getting locations and working with them.
	/// </summary>
	internal class LocationsHelper
	{
		/// <summary>
		/// All locations supported in the Deployment Utility.
		/// </summary>
		public List<Location> AllLocations { get; set; }

		/// <summary>
		/// Constructs a new LocationHelper object.
		/// </summary>
		/// <param name="parent">The LogViewerControl that contains the locations being represented.</param>
		public LocationsHelper(LogViewerControl parent)
		{
			// List order becomes the order of the Go To menu entries. Explorer and Files View
			// accept any path, so every existing path gets at least those two.
			AllLocations = new List<Location>();
			AllLocations.Add(new LabVIEWLocation());
			AllLocations.Add(new TestStandLocation());
			AllLocations.Add(new ExplorerLocation());
			AllLocations.Add(new FilesViewLocation(parent));
		}

		/// <summary>
		/// Gets all supported locations given a path.
		/// </summary>
		/// <param name="path">Path to check.</param>
		/// <returns>A list of supported locations for the given path.</returns>
		public IEnumerable<Location> GetSupportedLocations(string path)
		{
			// A path missing from disk gets no locations at all, even though some locations would
			// accept it.
			if (File.Exists(path) || Directory.Exists(path))
			{
				// Deferred: the filter runs again each time the result is enumerated.
				return AllLocations.Where(location => location.IsPathSupported(path));
			}

			return new List<Location>();
		}
	}

	/// <summary>
	/// An abstract class representing a location supported in the Deployment Utility.
	/// </summary>
	internal abstract class Location
	{
		/// <summary>
		/// Gets the key used to localize this location.
		/// </summary>
		public abstract string DisplayStringKey { get; }

		/// <summary>
		/// Goes to the given location.
		/// </summary>
		/// <param name="path">Path being represented (will be verified to be supported.)</param>
		public abstract void GoToLocation(string path);

		/// <summary>
		/// Gets whether or not this path is supported in this location.
		/// </summary>
		/// <param name="path">Path to check for support.</param>
		/// <returns></returns>
		public abstract bool IsPathSupported(string path);

		/// <summary>
		/// Gets the display string for this location. This function takes into consideration the type of the location :
		/// (e.g. Open in LabVIEW).  This function uses DeploymentUtilityHelper.Translate to translate to display string.
		/// </summary>
		/// <param name="path">Path to open using this location.</param>
		/// <returns>The localized and formatted display string.</returns>
		public string GetDisplayString(LocationPath path)
		{
			// The key doubles as the format. With a type, "OPEN_IN_LABVIEW" becomes
			// "OPEN_IN_LABVIEW_TYPE", and the type and the bare file name are its arguments;
			// without a type, the full path is the only argument.
			string displayFormat = this.DisplayStringKey;

			// If it specified a type for the path, show that in the format
			if (path.Type != null)
			{
				var fileName = DeploymentUtilityHelper.GetFileNameNoCheck(path.Path);
				return DeploymentUtilityHelper.Translate($"{displayFormat}_TYPE", path.Type, fileName);
			}

			return DeploymentUtilityHelper.Translate(displayFormat, path.Path);
		}
	}

	/// <summary>
	/// Represents the locating using LabVIEW.
	/// </summary>
	internal class LabVIEWLocation : Location
	{
		/// <summary>
		/// list of LabVIEW extensions.
		/// </summary>
		private HashSet<string> Extensions
		{
			get { return this.mExtensions; }
		}

		/// <summary>
		/// Case-insensitive, so ".VI" and ".vi" both match. Entries include the leading dot, as
		/// Path.GetExtension returns it.
		/// </summary>
		private HashSet<string> mExtensions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		{
			".vi",
			".ctl",
			".vit",
			".ctt",
			".lvproj",
			".lvlib",
			".lvclass",
			".xctl",
			".lvsc",
			".rtm",
			".xnode",
			".lvlad",
			".lvlibp",
			".lvrbt",
		};

		/// <summary>
		/// the display string key.
		/// </summary>
		public override string DisplayStringKey
		{
			get { return "OPEN_IN_LABVIEW"; }
		}

		/// <summary>
		/// Goes to the given location.
		/// </summary>
		/// <param name="path">Path to open.</param>
		public override void GoToLocation(string path)
		{
			LabVIEW.Application lvApp = new LabVIEW.Application();
			if (lvApp == null)
			{
				throw new ApplicationException(DeploymentUtilityHelper.Translate("COULD_NOT_LAUNCH_LABVIEW"));
			}

			// Libraries, classes, packed libraries and projects open through the LabVIEW
			// application object. Other extensions open with the program associated with the file
			// type.
			switch (Path.GetExtension(path).ToLowerInvariant())
			{
				case ".lvlib":
				case ".lvclass":
				case ".lvlibp":
					lvApp.OpenLibrary(path);
					break;
				case ".lvproj":
					lvApp.OpenProject(path);
					break;
				default:
					Process.Start(path);
					break;
			}
		}

		/// <summary>
		/// Gets whether or not this path is supported in this location.
		/// </summary>
		/// <param name="path">Path to check for support.</param>
		/// <returns></returns>
		public override bool IsPathSupported(string path)
		{
			// A path without an extension yields an empty string, which matches no entry.
			string extension = Path.GetExtension(path);
			return Extensions.Contains(extension);
		}
	}

	/// <summary>
	/// Represents the locating using TestStand.
	/// </summary>
	internal class TestStandLocation : Location
	{
		/// <summary>
		/// Lsit of TestStand extensions.
		/// </summary>
		private HashSet<string> Extensions
		{
			get { return this.mExtensions; }
		}

		private HashSet<string> mExtensions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		{
			".seq",
			".tsw",
		};

		/// <summary>
		/// Gets the display string key.
		/// </summary>
		public override string DisplayStringKey
		{
			get { return "OPEN_IN_TESTSTAND"; }
		}

		/// <summary>
		/// Goes to the path location.
		/// </summary>
		/// <param name="path">Path to go to.</param>
		public override void GoToLocation(string path)
		{
			// Relies on the file association for .seq and .tsw files.
			Process.Start(path);
		}
		/// <summary>
		/// Gets whether or not this path is supported in this location.
		/// </summary>
		/// <param name="path">Path to check for support.</param>
		/// <returns></returns>
		public override bool IsPathSupported(string path)
		{
			string extension = Path.GetExtension(path);
			return Extensions.Contains(extension);
		}
	}

	/// <summary>
	/// Represents the locating in a file explorer window.
	/// </summary>
	internal class ExplorerLocation : Location
	{
		/// <summary>
		/// Gets the display string key.
		/// </summary>
		public override string DisplayStringKey
		{
			get { return "OPEN_IN_EXPLORER"; }
		}

		/// <summary>
		/// Goes to the path location.
		/// </summary>
		/// <param name="path">Path to go to.</param>
		public override void GoToLocation(string path)
		{
			Process process = new Process();
			process.StartInfo.FileName = "explorer.exe";

			// For a file, /select opens the containing folder with the file highlighted. For a
			// directory, /root opens the directory itself. The quotes keep paths with spaces
			// intact.
			if (File.Exists(path))
			{
				process.StartInfo.Arguments = $"/select,\"{path}\"";
			}
			else
			{
				process.StartInfo.Arguments = $"/root,\"{path}\"";
			}

			process.Start();
		}

		/// <summary>
		/// Gets whether or not this path is supported in this location.
		/// </summary>
		/// <param name="path">Path to check for support.</param>
		/// <returns></returns>
		public override bool IsPathSupported(string path)
		{
			// GetSupportedLocations has already required that the path exists.
			return true;
		}
	}

	/// <summary>
	/// Represents the locating in the Files View tab of the Deployment Utility as opposed to explorer.
	/// </summary>
	internal class FilesViewLocation : Location
	{
		/// <summary>
		/// Parent control that will be dealing with the navigation event.
		/// </summary>
		private LogViewerControl ParentLogViewer { get; set; }

		/// <summary>
		/// Gets the display string key.
		/// </summary>
		public override string DisplayStringKey
		{
			get { return "OPEN_IN_FILES_VIEW"; }
		}

		/// <summary>
		/// Constructor for FilesViewLocation.
		/// </summary>
		/// <param name="parent">Parent LogViewerControl.</param>
		public FilesViewLocation(LogViewerControl parent)
		{
			this.ParentLogViewer = parent;
		}

		/// <summary>
		/// Goes to the path location.
		/// </summary>
		/// <param name="path">Path to go to.</param>
		public override void GoToLocation(string path)
		{
			// The owning control raises GoToFilesViewClicked. Nothing happens if no handler is
			// attached.
			this.ParentLogViewer.FireGoToFilesView(path);
		}

		/// <summary>
		/// Gets whether or not this path is supported in this location.
		/// </summary>
		/// <param name="path">Path to check for support.</param>
		/// <returns></returns>
		public override bool IsPathSupported(string path)
		{
			return true; // Any path, regardless of where it's on is supported in this location
		}
	}
}
