namespace DeploymentUtilityUtil
{
	using System;

	/// <summary>
	/// Represents a path, and optionally, its type.
	/// </summary>
	public class LocationPath
	{
		/// <summary>
		/// Optional type of path.
		/// </summary>
		public string Type { get; set; }

		/// <summary>
		/// Path being represented.
		/// </summary>
		public string Path { get; set; }

		/// <summary>
		/// Constructs a LocationPath object without a type (just a path.)
		/// </summary>
		/// <param name="path">Path to represent.</param>
		public LocationPath(string path)
		{
			// A null Type marks an untyped path. Callers should test for null, not for an empty
			// string.
			Type = null;
			Path = path;
		}

		/// <summary>
		/// Constructs a LocationPath object with a type.
		/// </summary>
		/// <param name="type">Type of the given path.</param>
		/// <param name="path">Path to represent.</param>
		public LocationPath(string type, string path)
		{
			// Neither argument is checked, so either may be null.
			Type = type;
			Path = path;
		}
	}
}
