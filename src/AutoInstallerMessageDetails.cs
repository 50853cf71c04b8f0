using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace DeploymentUtilityUtil
{
    /// <summary>
    /// This class represents an individual Auto Installer details log record's second level
    /// of attributes.
    /// 
    /// As there is only one second level record for the auto installer details, we will simply
    /// make this class implement all the interfaces that will be required by serialization
    /// methods
    /// </summary>
    public class AutoInstallerMessageDetails : IRelationColumnData, IRelationData, IExportable, IXMLExportable, IStringExportable, ISupportsDifferentValues, ILocationContainer
    {
        // Column names
        private const int COLUMN_DEPENDENCY_NAME = 0;
        private const int COLUMN_INSTALLED_VERSION = 1;
        private const int COLUMN_REQUIRED_VERSION = 2;

        /// <summary>
        /// The number of columns to be expected from this record
        /// </summary>
        public static int ColumnCount
        {
            get
            {
                // Must equal the number of COLUMN_ constants (0 to 2). Every column switch in this
                // class maps exactly those indices, so adding a column means extending all four
                // switches.
                return 3;
            }
        }

        /// <summary>
        /// Returns the display name of the second level 
        /// attribute for the given column index
        /// </summary>
        /// <param name="relationIndex">since there is only one relationship in this class, there is only one valid index, 0</param>
        /// <param name="colIndex">column index</param>
        /// <returns></returns>
        public static string GetColumnFieldName(int relationIndex, int colIndex)
        {
            // relationIndex is ignored because there is only one relation. An index outside 0 to 2
            // yields String.Empty rather than throwing.
            switch (colIndex)
            {
                case COLUMN_DEPENDENCY_NAME:
                    return "DependencyName";
                case COLUMN_INSTALLED_VERSION:
                    return "InstalledVersion";
                case COLUMN_REQUIRED_VERSION:
                    return "RequiredVersion";
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Translated String for the associated column with the column index for 
        /// the given relationship
        /// </summary>
        /// <param name="relationIndex"></param>
        /// <param name="colIndex"></param>
        /// <returns></returns>
        public static string GetColumnName(int relationIndex, int colIndex)
        {
            // The returned text is the constant's own name used as a key. Keep it in step with
            // GetColumnFieldName for the same index.
            switch (colIndex)
            {
                case COLUMN_DEPENDENCY_NAME:
                    return "COLUMN_DEPENDENCY_NAME";
                case COLUMN_INSTALLED_VERSION:
                    return "COLUMN_INSTALLED_VERSION";
                case COLUMN_REQUIRED_VERSION:
                    return "COLUMN_REQUIRED_VERSION";
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// The name of the dependency
        /// </summary>
        public string DependencyName { get; set; }

        /// <summary>
        /// The version of the already installed dependency
        /// at the time of creating the package.
        /// </summary>
        public string InstalledVersion { get; set; }

        /// <summary>
        /// The version of the dependency that was used during the Autoincluded product.
        /// 
        /// i.e.: In the VIP we may have picked up a RTE 2011, which will be our required version,
        ///       which could mean there is a product installed at the time deployment.
        /// </summary>
        public string RequiredVersion { get; set; }

        /// <summary>
        /// All the affected source files that are affected by this issue in
        /// the form of a list.
        /// </summary>
        public List<String> FilesRequiringDependency { get; set; }

        /// <summary>
        /// The constructor for the auto installer details class.
        /// </summary>
        /// <param name="dependencyName"></param>
        /// <param name="installedVersion"></param>
        /// <param name="requiredVersion"></param>
        /// <param name="filesRequiringDependency"></param>
        public AutoInstallerMessageDetails(string dependencyName, string installedVersion, string requiredVersion, string[] filesRequiringDependency)
        {
            this.DependencyName = dependencyName;
            this.InstalledVersion = installedVersion;
            this.RequiredVersion = requiredVersion;
            // The List constructor copies the array, so later changes to the caller's array are
            // not seen here. A null array throws ArgumentNullException.
            this.FilesRequiringDependency = new List<string>(filesRequiringDependency);
        }

        /// <summary>
        /// Returns the XElement that represents this class,
        /// this element will be a "AutoInstallInfo" node with attributes
        /// and versions in the attribute form.
        /// </summary>
        /// <param name="ts"></param>
        /// <returns></returns>
        public XElement GetExportXML(XNamespace ts)
        {
            // XAttribute rejects a null value, so DependencyName, InstalledVersion and
            // RequiredVersion must be non-null by the time this runs. The constructor does not
            // enforce that.
            return new XElement(ts + "AutoInstallInfo",
                new XAttribute("DependencyName", this.DependencyName),
                new XAttribute("InstalledVersion", this.InstalledVersion),
                new XAttribute("RequiredVersion", this.RequiredVersion),
                DeploymentUtilityHelper.ListToXML(this.FilesRequiringDependency, ts, "filesRequiringProduct", "path")
                );
        }

        /// <summary>
        /// Returns the exported legacy string for this record.
        /// Please note this is localized.
        /// </summary>
        /// <returns></returns>
        public string GetExportLegacyString()
        {
            return DeploymentUtilityHelper.Translate("Automatically Included Installers Info", this.DependencyName,
                this.InstalledVersion, this.RequiredVersion, this.FilesRequiringDependency);
        }

        #region IRelationData, the second level lists the files requiring the dependency

        /// <summary>
        /// Number of second level relationships.
        /// There is one, the list of files requiring the dependency.
        /// </summary>
        public int RelationCount
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// The files requiring the dependency are the children of this record.
        /// </summary>
        public bool HasChildren
        {
            get
            {
                // Always true, even when FilesRequiringDependency is empty. In that case the
                // single relation simply has zero rows.
                return true;
            }
        }

        /// <summary>
        /// The relationship has no name, so we
        /// just return String.Empty for this.
        /// </summary>
        /// <param name="relationIndex"></param>
        /// <returns></returns>
        public string GetRelationName(int relationIndex)
        {
            return String.Empty;
        }

        /// <summary>
        /// Returns the location paths
        /// This is just the dependency name
        /// </summary>
        public IEnumerable<LocationPath> LocationPaths
        {
            get
            {
                // Holds exactly one path, built from DependencyName alone. The affected files are
                // not added as locations.
                return new LocationPath[]{
                    new LocationPath(this.DependencyName)
                };
            }
        }
        #endregion
        #region Aggregating details coming down from the second level records

        /// <summary>
        /// Returns the tooltip string for a given column on the second level
        /// attributes.
        /// This is for IRelationData(Serialization Helper) and should
        /// be in conjunction with GetEditValue.
        /// </summary>
        /// <param name="colIndex"></param>
        /// <returns></returns>
        public string GetToolTip(int colIndex)
        {
            // Uses the same index-to-value mapping as GetEditValue. At present both return the
            // full value, so tooltip and cell text are identical.
            switch (colIndex)
            {
                case COLUMN_DEPENDENCY_NAME:
                    return this.DependencyName;
                case COLUMN_INSTALLED_VERSION:
                    return this.InstalledVersion;
                case COLUMN_REQUIRED_VERSION:
                    return this.RequiredVersion;
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// No tooltip is provided for the child rows, so we are going to return null
        /// for this.
        /// This is for IRelationData(Serialization Helper).
        /// 
        /// For more details, refer to LogMessage's versions of the functions
        /// </summary>
        /// <param name="relationIndex"></param>
        /// <param name="rowIndex"></param>
        /// <param name="colIndex"></param>
        /// <returns></returns>
        public string GetChildToolTip(int relationIndex, int rowIndex, int colIndex)
        {
            // Returns null, where the column tooltips above fall back to String.Empty.
            return null;
        }

        /// <summary>
        /// Returns the displayed string for a given column on the second level
        /// attributes.
        /// This is for IRelationData(Serialization Helper).
        /// 
        /// Keep in mind there can be a difference between displayed and tooltip.
        /// </summary>
        /// <param name="colIndex"></param>
        /// <returns></returns>
        public string GetEditValue(int colIndex)
        {
            switch (colIndex)
            {
                case COLUMN_DEPENDENCY_NAME:
                    return this.DependencyName;
                case COLUMN_INSTALLED_VERSION:
                    return this.InstalledVersion;
                case COLUMN_REQUIRED_VERSION:
                    return this.RequiredVersion;
                default:
                    return String.Empty;
            }
        }

        public IList GetDetailList(int relationIndex)
        {
            // ToList hands out a copy, so callers that add to or remove from the returned list do
            // not change FilesRequiringDependency.
            return this.FilesRequiringDependency.ToList();
        }

        public string GetChildEditValue(int relationIndex, int rowIndex, int colIndex)
        {
            // relationIndex and colIndex are ignored. A rowIndex outside 0 to Count-1 throws
            // ArgumentOutOfRangeException.
            return this.FilesRequiringDependency[rowIndex];
        }

        public string GetChildColumnName(int relationIndex, int columnIndex)
        {
            // Every index gets this one column, because each child row is a single file path.
            return "COLUMN_FILES_REQUIRING_PRODUCT";
        }

        public string GetRelationDisplayName(int relationIndex)
        {
            return "RELATION_DETAILS";
        }
        #endregion
    }
}
