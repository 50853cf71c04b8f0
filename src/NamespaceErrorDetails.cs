using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace DeploymentUtilityUtil
{
    /// <summary>
    /// This class represents an individual namespace details log record's second level
    /// of attributes.
    /// 
    /// As there is only one second level record for the namespace details, we will simply
    /// make this class implement all the interfaces that will be required by serialization
    /// methods
    /// </summary>
    public class NamespaceErrorDetails : IRelationData, IExportable, IXMLExportable, IStringExportable, ISupportsDifferentValues, ILocationContainer
    {
        // Column names
        private const int COLUMN_VI_PATH = 0;
        /// <summary>
        /// The column constants serve as case labels in every switch below, so each must stay a
        /// distinct compile-time constant. Together they must cover 0 to ColumnCount - 1.
        /// </summary>
        private const int COLUMN_ACTUAL_NAMESPACE = 1;
        private const int COLUMN_EXPECTED_NAMESPACE = 2;

        /// <summary>
        /// The number of columns to be expected from this record
        /// </summary>
        public static int ColumnCount
        {
            get
            {
                // This must equal the number of COLUMN_ constants. Any index from 3 up gives
                // String.Empty from every per-column lookup.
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
            // The relationIndex argument is ignored, so every relation index gives the same names.
            // Each string matches a property name on this class. Column 0 names VIFileName, the
            // file name only, while GetToolTip and GetEditValue give the whole VIPath for that
            // column.
            switch (colIndex)
            {
                case COLUMN_VI_PATH:
                    return "VIFileName";
                case COLUMN_ACTUAL_NAMESPACE:
                    return "ActualNamespace";
                case COLUMN_EXPECTED_NAMESPACE:
                    return "ExpectedNamespace";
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
            // These are translation keys, not translated text. In the grid test, the captions
            // equal DeploymentUtilityHelper.Translate applied to these keys.
            switch (colIndex)
            {
                case COLUMN_VI_PATH:
                    return "COLUMN_VI_PATH";
                case COLUMN_ACTUAL_NAMESPACE:
                    return "COLUMN_ACTUAL_NAMESPACE";
                case COLUMN_EXPECTED_NAMESPACE:
                    return "COLUMN_EXPECTED_NAMESPACE";
                default:
                    return String.Empty;
            }
        }
        
        /// <summary>
        /// The actual namespace for the VI. Please do not include
        /// the VI name in this field.
        /// </summary>
        public string ActualNamespace { get; set; }

        /// <summary>
        /// The expected namespace,(which LabVIEW enforced when loading the VI),
        /// for the VI. Please do not include the VI name in this field.
        /// </summary>
        public string ExpectedNamespace { get; set; }

        /// <summary>
        /// The entire path for the VI in question.
        /// </summary>
        public string VIPath { get; set; }

        /// <summary>
        /// (This is the original file name from the path)
        /// 
        /// For speed concerns we are assuming that the given VI path
        /// name will actually be nonnull and will contain a reference
        /// to a file name at the end.(i.e. no slashes at the end)
        /// 
        /// Use unsafe methods from DUHelpers.cs to avoid having to normalize
        /// a path using FileInfo.
        /// </summary>
        public string VIFileName
        {
            get
            {
                return DeploymentUtilityHelper.GetFileNameNoCheck(VIPath);
            }
        }

        /// <summary>
        /// The constructor for the namepace details class.
        /// </summary>
        /// <param name="viPath"></param>
        /// <param name="actualNamespace"></param>
        /// <param name="expectedNamespace"></param>
        public NamespaceErrorDetails(string viPath, string actualNamespace, string expectedNamespace)
        {
            // Values are stored as given, with no validation. A null namespace is accepted here
            // but makes GetExportXML throw.
            this.VIPath = viPath;
            this.ActualNamespace = actualNamespace;
            this.ExpectedNamespace = expectedNamespace;
        }

        /// <summary>
        /// Returns the XElement that represents this class,
        /// this element will be a "vi" node with a path
        /// and attributes for each namespace.
        /// </summary>
        /// <param name="ts"></param>
        /// <returns></returns>
        public XElement GetExportXML(XNamespace ts)
        {
            // XAttribute throws ArgumentNullException for a null value, so both namespaces must be
            // non-null before export. A null VIPath only leaves the path element empty. The
            // element and path are in ts, but the attributes have no namespace. Example:
            // ("C:\a.vi", "a.lvlib:a.vi", "b.lvlib:a.vi") gives vi with
            // actual_namespace="a.lvlib:a.vi" expected_namespace="b.lvlib:a.vi" and a path child
            // "C:\a.vi".
            return new XElement(ts + "vi",
                new XAttribute("actual_namespace", this.ActualNamespace),
                new XAttribute("expected_namespace", this.ExpectedNamespace),
                new XElement(ts + "path", this.VIPath)
                );
        }

        /// <summary>
        /// Returns the exported legacy string for this record.
        /// Please note this is localized.
        /// </summary>
        /// <returns></returns>
        public string GetExportLegacyString()
        {
            // Arguments are passed as path, actual, expected. The NAMESPACE_ERROR_DETAILS text has
            // to use them in that order.
            return DeploymentUtilityHelper.Translate("NAMESPACE_ERROR_DETAILS", this.VIPath, this.ActualNamespace, this.ExpectedNamespace);
        }
        #region Everything below is just IRelationData, we are pretending that this class has
        // no further members even though it has aggregating details

        /// <summary>
        /// As there is no members, we will just be returning null
        /// </summary>
        /// <param name="relationIndex"></param>
        /// <returns></returns>
        public IList GetDetailList(int relationIndex)
        {
            // This returns null rather than an empty list. Callers must check RelationCount or
            // test for null before enumerating.
            return null;
        }

        /// <summary>
        /// Number of second level records.
        /// Obviously this is 0
        /// </summary>
        public int RelationCount
        {
            get
            {
                // With zero relations the record is a leaf: a detail row of this type has no
                // further level to expand.
                return 0;
            }
        }

        /// <summary>
        /// As there is no second level of relationship we are just going to pretend
        /// to this one.
        /// </summary>
        public bool HasChildren
        {
            get
            {
                // This is kept consistent with RelationCount being 0.
                return false;
            }
        }

        /// <summary>
        /// Since there is no such thing as a second level of relations
        /// we will just return String.Empty for this.
        /// </summary>
        /// <param name="relationIndex"></param>
        /// <returns></returns>
        public string GetRelationName(int relationIndex)
        {
            return String.Empty;
        }

        /// <summary>
        /// Since there is no such thing as a second level of relations
        /// we will just return String.Empty for this.
        /// </summary>
        /// <param name="relationIndex"></param>
        /// <returns></returns>
        public string GetRelationDisplayName(int relationIndex)
        {
            return String.Empty;
        }

        /// <summary>
        /// Returns the location paths
        /// This is just the VI Path
        /// </summary>
        public IEnumerable<LocationPath> LocationPaths
        {
            get
            {
                // A new one-element array is built on each call, holding the full VIPath, never
                // the file name.
                return new LocationPath[] { new LocationPath(this.VIPath) };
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
            // This mapping mirrors GetEditValue, so tooltip and edit value are currently identical
            // for every column.
            switch (colIndex)
            {
                case COLUMN_VI_PATH:
                    return this.VIPath;
                case COLUMN_ACTUAL_NAMESPACE:
                    return this.ActualNamespace;
                case COLUMN_EXPECTED_NAMESPACE:
                    return this.ExpectedNamespace;
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// As this class does not have further details, we are going to return null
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
            // This returns null, not String.Empty, as do all child lookups here.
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
                case COLUMN_VI_PATH:
                    return this.VIPath;
                case COLUMN_ACTUAL_NAMESPACE:
                    return this.ActualNamespace;
                case COLUMN_EXPECTED_NAMESPACE:
                    return this.ExpectedNamespace;
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// As this class does not have further details, we are going to return null
        /// for this.
        /// This is for IRelationData(Serialization Helper). 
        /// 
        /// Keep in mind there can be a difference between displayed and tooltip.
        /// </summary>
        /// <param name="relationIndex"></param>
        /// <param name="rowIndex"></param>
        /// <param name="colIndex"></param>
        /// <returns></returns>
        public string GetChildEditValue(int relationIndex, int rowIndex, int colIndex)
        {
            return null;
        }
        #endregion
    }
}
