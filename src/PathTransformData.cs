using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace DeploymentUtilityUtil
{
    /// <summary>
    /// This class represents the details for each path transformations with a qualified name.
    /// </summary>
    public class PathTransformData : IRelationData, IExportable, IXMLExportable, IStringExportable, ILocationContainer
    {
        /// <summary>
        /// Index 2 is the source qualified name and index 3 is the destination path, so declaration
        /// order does not match column order. ColumnCount 5 covers indices 0 to 4.
        /// </summary>
        private const int COLUMN_FILE_NAME = 0;
        private const int COLUMN_SOURCE_PATH = 1;
        private const int COLUMN_DESTINATION_PATH = 3;
        private const int COLUMN_SOURCE_QUALIFIED_NAME = 2;
        private const int COLUMN_DESTINATION_QUALIFIED_NAME = 4;

        /// <summary>
        /// Returns the amount of columns we will be expecting from this particular second level logging record
        /// </summary>
        public static int ColumnCount
        {
            get
            {
                // This must equal the number of COLUMN_ constants. A new column needs a case in
                // both GetColumnFieldName and GetColumnName.
                return 5;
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
            // relationIndex is ignored. A column index outside 0..4 returns an empty string rather
            // than throwing.
            switch (colIndex)
            {
                case COLUMN_FILE_NAME:
                    return "FileName";
                case COLUMN_SOURCE_PATH:
                    return "SourcePath";
                case COLUMN_DESTINATION_PATH:
                    return "DestinationPath";
                case COLUMN_SOURCE_QUALIFIED_NAME:
                    return "SourceQualifiedName";
                case COLUMN_DESTINATION_QUALIFIED_NAME:
                    return "DestinationQualifiedName";
                default:
                    return String.Empty;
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
                case COLUMN_FILE_NAME:
                    return "COLUMN_FILE_NAME";
                case COLUMN_SOURCE_PATH:
                    return "COLUMN_SOURCE_PATH";
                case COLUMN_DESTINATION_PATH:
                    return "COLUMN_DESTINATION_PATH";
                case COLUMN_SOURCE_QUALIFIED_NAME:
                    return "COLUMN_SOURCE_QUALIFIED_NAME";
                case COLUMN_DESTINATION_QUALIFIED_NAME:
                    return "COLUMN_DESTINATION_QUALIFIED_NAME";
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// The location of the lvlib with renames
        /// </summary>
        public string SourcePath { get; set; }

        /// <summary>
        /// The location of the destination file.
        /// </summary>
        public string DestinationPath { get; set; }

        /// <summary>
        /// The name of the stuff you want renamed.
        /// </summary>
        public string SourceQualifiedName { get; set; }

        /// <summary>
        /// How you want it renamed...but really this is optional.
        /// </summary>
        public string DestinationQualifiedName { get; set; }

        /// <summary>
        /// Retrieves the Source filename only from the Source Path
        /// like man. We assume that the Source filenames are valid.
        ///  No normalization, if your filename is invalid, the software
        ///  will crash! or you know give you unexpected results.
        /// </summary>
        public string FileName
        {
            get
            {
                // This is derived from SourcePath on every access and is never stored, so changing
                // SourcePath changes FileName.
                return DeploymentUtilityHelper.GetFileNameNoCheck(this.SourcePath);
            }
        }

        /// <summary>
        /// Neither qualified name may be null, because GetExportXML and GetExportLegacyString read
        /// their Length. Pass an empty string when there is no qualified name.
        /// </summary>
        public PathTransformData(string sourcePath, string destinationPath, string sourceQualifiedName, string destinationQualifiedName)
        {
            this.SourcePath = sourcePath;
            this.DestinationPath = destinationPath;
            this.SourceQualifiedName = sourceQualifiedName;
            this.DestinationQualifiedName = destinationQualifiedName;
        }

        /// <summary>
        /// There are no children records, so returning null is safe.
        /// </summary>
        /// <param name="relationIndex"></param>
        /// <returns></returns>
        public IList GetDetailList(int relationIndex)
        {
            // Together with RelationCount 0 and HasChildren false, this means callers receive no
            // list at all rather than an empty one.
            return null;
        }

        /// <summary>
        /// This is actually the opposite of MissingLabVIEWRuntimeData,
        /// for this version there are no relationships and no children.
        /// </summary>
        public int RelationCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Serializer uses this to know that there are children or not.
        /// 
        /// For read/write performance, this will we just not have any.
        /// </summary>
        public bool HasChildren
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Since we only have one kind of row type(because we aren't using Recursive Relationships)
        /// we just return a blank, as this has no models
        /// </summary>
        /// <param name="relationIndex"></param>
        /// <returns></returns>
        public string GetRelationName(int relationIndex)
        {
            return String.Empty;
        }

        /// <summary>
        /// Since we only have one kind of relationship we can just return a blank, as there is no models.
        /// </summary>
        /// <param name="relationIndex"></param>
        /// <returns></returns>
        public string GetRelationDisplayName(int relationIndex)
        {
            return String.Empty;
        }

        /// <summary>
        /// There is no such thing as children, so returning null is safe.
        /// </summary>
        /// <param name="relationIndex"></param>
        /// <param name="rowIndex"></param>
        /// <param name="colIndex"></param>
        /// <returns></returns>
        public string GetChildToolTip(int relationIndex, int rowIndex, int colIndex)
        {
            // There are no child rows, so every argument is ignored.
            return null;
        }

        /// <summary>
        /// There is no such thing as children, so returning null is safe.
        /// </summary>
        /// <param name="relationIndex"></param>
        /// <param name="rowIndex"></param>
        /// <param name="colIndex"></param>
        /// <returns></returns>
        public string GetChildEditValue(int relationIndex, int rowIndex, int colIndex)
        {
            return null;
        }

        /// <summary>
        /// Returns the XElement that represents this class,
        /// is called by our parent.
        /// </summary>
        /// <param name="ts"></param>
        /// <returns></returns>
        public XElement GetExportXML(XNamespace ts)
        {
            // Both paths are always written as child elements. The qualified names are added as
            // attributes only when they are non-empty.
            XElement elem = new XElement(ts + "file",
                new XElement(ts + "source_path", this.SourcePath),
                new XElement(ts + "destination_path", this.DestinationPath)
                );


            // An empty string means there is no qualified name, so the attribute is left out
            // instead of being written empty.
            if (this.SourceQualifiedName.Length > 0)
            {
                elem.Add(new XAttribute("source_qualified_name", this.SourceQualifiedName));
            }


            if (this.DestinationQualifiedName.Length > 0)
            {
                elem.Add(new XAttribute("destination_qualified_name", this.DestinationQualifiedName));
            }

            return elem;
        }

        /// <summary>
        /// Returns the exported legacy string for this record.
        /// Please note this is localized.
        /// </summary>
        /// <returns></returns>
        public string GetExportLegacyString()
        {
            // Either qualified name being non-empty selects the full template, and both names are
            // passed. So a record with a source name and an empty destination name still uses
            // PATH_TRANSFORMS_DETAILS.
            if (this.SourceQualifiedName.Length > 0 || this.DestinationQualifiedName.Length > 0)
            {
                return DeploymentUtilityHelper.Translate("PATH_TRANSFORMS_DETAILS", this.SourcePath, this.DestinationPath,
                    this.SourceQualifiedName, this.DestinationQualifiedName);
            }
            else
            {
                return DeploymentUtilityHelper.Translate("PATH_TRANSFORMS_DETAILS_NO_QUALIFIED_NAME", this.SourcePath, this.DestinationPath);
            }
        }

        /// <summary>
        /// Returns the location paths for this,
        /// the source and the destination path
        /// </summary>
        public IEnumerable<LocationPath> LocationPaths
        {
            get
            {
                // Labels are translated on every access, and the source label always comes before
                // the destination label.
                string sourceKey = DeploymentUtilityHelper.Translate("SOURCE_PATH");
                string destinationKey = DeploymentUtilityHelper.Translate("DESTINATION_PATH");

                return new LocationPath[] { 
                    new LocationPath(sourceKey, this.SourcePath), 
                    new LocationPath(destinationKey, this.DestinationPath) 
                };
            }
        }
    }
}
