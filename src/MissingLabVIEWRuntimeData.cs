using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace DeploymentUtilityUtil
{
    /// <summary>
    /// This class represents the details behind each multicolumn list effect that this log has.
    /// The way the UI/XML Exporter importer handles data transmission requires a second level of
    /// properties from a single log message for each column.
    /// </summary>
    public class MissingLabVIEWRuntimeData : IRelationColumnData, IRelationData, IExportable, IXMLExportable, IStringExportable, ILocationContainer
    {
        /// <summary>
        /// Column indices shared by both switch statements below. ColumnCount must equal the number
        /// of indices, so 0 and 1 give a count of 2.
        /// </summary>
        private const int COLUMN_VERSION = 0;
        private const int COLUMN_BITNESS = 1;
        
        /// <summary>
        /// Returns the amount of columns we will be expecting from this particular second level logging record
        /// </summary>
        public static int ColumnCount
        {
            get
            {
                // This must stay equal to the number of COLUMN_ constants. Adding a column means
                // raising this count and adding a case to both GetColumnFieldName and
                // GetColumnName.
                return 2;
            }
        }

        /// <summary>
        /// Given a list, and a expected column index we get the field name(for serialization)
        /// </summary>
        /// <param name="relationIndex"></param>
        /// <param name="colIndex"></param>
        /// <returns></returns>
        public static string GetColumnFieldName(int relationIndex, int colIndex)
        {
            // relationIndex is ignored because RelationCount is always 1. An index outside 0..1
            // returns an empty string rather than throwing.
            switch (colIndex)
            {
                case COLUMN_VERSION:
                    return "Version";
                case COLUMN_BITNESS:
                    return "Bitness";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Given a list, and a expected column index we get the display name, this should be
        /// translatable at this point.
        /// </summary>
        /// <param name="relationIndex"></param>
        /// <param name="colIndex"></param>
        /// <returns></returns>
        public static string GetColumnName(int relationIndex, int colIndex)
        {
            switch (colIndex)
            {
                case COLUMN_VERSION:
                    // This returns a key, not display text, in the same upper-case form as the
                    // other keys in this class.
                    return "COLUMN_VERSION";
                case COLUMN_BITNESS:
                    return "COLUMN_BITNESS";
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// The version of the LabVIEW runtime
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// The bitness of the LabVIEW runtime.
        /// </summary>
        public string Bitness { get; set; }

        /// <summary>
        /// Each VI Path is a unique "instance" of this particular log record.
        /// 
        /// This way multiple messages of this kind won't end up on the same table list,
        /// and each VI will list out every runtime version they are needing.
        /// </summary>
        public List<String> VIPaths { get; set; }

        /// <summary>
        /// Retrieves the VI Filenames only from the VI Paths
        /// like man. We assume that the VI filenames are valid.
        /// </summary>
        public IEnumerable<String> VIFileNames
        {
            get
            {
                // This is a lazy projection, so it is evaluated again on every access. It keeps
                // the order of VIPaths, so row N here matches VIPaths[N], which the tooltip and
                // edit value use.
                return VIPaths.Select(path => DeploymentUtilityHelper.GetFileNameNoCheck(path));
            }
        }

        /// <summary>
        /// This actually corresponsds to the amount of Second level log message relationships
        /// this record has. 
        /// 
        /// For example: Lets say we were modeling a multi column relationship with 
        /// types. A Type table!
        /// 
        /// The 1st level records(the ones we put in the list) will be just be a list of types
        /// and their details, where the "Column Relationship" log defines what details to place
        /// in each column for each type.
        /// 
        /// so we would have an 4 column table:(called a multicolumn relationship because of this!)
        /// |Type Name             |
        /// |Type Bitness          |
        /// |Type Msg Count         |
        /// |Type Phase of error   |
        /// 
        /// Now this table doesn't look pretty however, lets go back to the actual item we are modeling,
        /// its actually three list, three different types(see above).
        /// The count of the types is the amount of second level records!, and each relant to a totally separate table!
        /// 
        /// What we really have once we expand each row, is have three different tables! so each multicolumn
        /// listing will be a new table for each 2nd level logging record!
        /// </summary>
        public int RelationCount
        {
            get
            {
                // There is always exactly one relation, the list of caller VIs, so every
                // relationIndex argument in this class is ignored.
                return 1;
            }
        }

        /// <summary>
        /// Serializer uses this to know that there are children or not.
        /// 
        /// The VI paths are always listed as children, so this is always true.
        /// </summary>
        public bool HasChildren
        {
            get
            {
                // This stays true even when VIPaths is empty; the detail list is then simply
                // empty.
                return true;
            }
        }

        /// <summary>
        /// Basic constructor to call each component
        /// </summary>
        /// <param name="version"></param>
        /// <param name="bitness"></param>
        /// <param name="viPaths"></param>
        public MissingLabVIEWRuntimeData(String version, String bitness, String[] viPaths)
        {
            this.Version = version;
            this.Bitness = bitness;
            // The array is copied, so later changes to the caller's array do not reach this
            // record. A null viPaths throws ArgumentNullException here.
            this.VIPaths = new List<string>(viPaths);
        }

        /// <summary>
        /// Called when we want to generate the table list of all puesdo children
        /// records.
        /// </summary>
        /// <param name="relationIndex"></param>
        /// <returns></returns>
        public IList GetDetailList(int relationIndex)
        {
            // Rows show file names only, while GetChildToolTip and GetChildEditValue return the
            // full path for the same row index. A new list is built on each call.
            return this.VIFileNames.ToList();
        }

        /// <summary>
        /// Since we only have one kind of row type(because we aren't using Recursive Relationships)
        /// we just return DetailsLevel for each.
        /// </summary>
        /// <param name="relationIndex"></param>
        /// <returns></returns>
        public string GetRelationName(int relationIndex)
        {
            return "DetailsLevel";
        }

        /// <summary>
        /// Since we only have one kind of relationship we can just return a constant name.
        /// </summary>
        /// <param name="relationIndex"></param>
        /// <returns></returns>
        public string GetRelationDisplayName(int relationIndex)
        {
            return "RELATION_DETAILS";
        }

        /// <summary>
        /// There is only one child at each level as well, so we will ignore
        /// the column we are provided.
        /// </summary>
        /// <param name="relationIndex"></param>
        /// <param name="rowIndex"></param>
        /// <param name="colIndex"></param>
        /// <returns></returns>
        public string GetChildToolTip(int relationIndex, int rowIndex, int colIndex)
        {
            // rowIndex must be within VIPaths; an index past the end throws
            // ArgumentOutOfRangeException. colIndex is ignored because there is only one column.
            return this.VIPaths[rowIndex];
        }

        /// <summary>
        /// Since this is just a list of strings, we just want to return the string at the associated row index location.
        /// </summary>
        /// <param name="relationIndex"></param>
        /// <param name="rowIndex"></param>
        /// <param name="colIndex"></param>
        /// <returns></returns>
        public string GetChildEditValue(int relationIndex, int rowIndex, int colIndex)
        {
            return this.VIPaths[rowIndex];
        }

        /// <summary>
        /// Returns the XElement that represents this class,
        /// is called by our parent.
        /// </summary>
        /// <param name="ts"></param>
        /// <returns></returns>
        public XElement GetExportXML(XNamespace ts)
        {
            // Version and bitness are written as attributes, and the caller paths are handed to
            // ListToXML under the names callers and path.
            return new XElement(ts + "required_labview_runtime",
                new XAttribute("version", this.Version),
                new XAttribute("bitness", this.Bitness),
                DeploymentUtilityHelper.ListToXML(this.VIPaths, ts, "callers", "path")
                );
        }

        /// <summary>
        /// Returns the exported legacy string for this record.
        /// Please note this is localized.
        /// </summary>
        /// <returns></returns>
        public string GetExportLegacyString()
        {
            // Each path is translated on its own. With two paths, allCallers becomes two
            // translated lines joined by one newline. With no paths it is empty, and the details
            // text is still produced.
            IEnumerable<string> callerTags = from String path in this.VIPaths
                              select DeploymentUtilityHelper.Translate("REQUIRED_LABVIEW_RUNTIME_PATH", path);

            string allCallers = String.Join("\n", callerTags);
            return DeploymentUtilityHelper.Translate("REQUIRED_LABVIEW_RUNTIME_DETAILS", this.Version, this.Bitness, allCallers);
        }

        /// <summary>
        /// Returns the location paths for this
        /// basically the entire VIPath list
        /// </summary>
        public IEnumerable<LocationPath> LocationPaths
        {
            get
            {
                // This yields one unlabeled LocationPath per VI path, unlike the path transform
                // records, which pair each path with a translated label.
                return from path in this.VIPaths
                       select new LocationPath(path);
            }
        }

        /// <summary>
        /// Returns the column name of the list of files using this runtime version
        /// </summary>
        /// <param name="relationIndex"></param>
        /// <param name="columnIndex"></param>
        /// <returns></returns>
        public string GetChildColumnName(int relationIndex, int columnIndex)
        {
            // The name is the same for every relation and column, because the detail list has a
            // single column of file names.
            return "COLUMN_FILES_USING_VERSION";
        }
    }
}
