using System;

namespace DeploymentUtilityUtil
{
    /// <summary>
    /// This class represents a multicolumn list log message
    /// that is used to help generate a Table Style log message(also known as legacy log messages)
    /// for reporting the namespace LabVIEW issues box
    /// </summary>
    public class NamespaceErrorLogMessage : MultiColumnListLogMessage<NamespaceErrorDetails>
    {
        /// <summary>
        /// The number of columns that is generated in the table
        /// for each child record.
        /// </summary>
        public override int ChildColumnCount
        {
            get
            {
                // This delegates to NamespaceErrorDetails, so the column count and both name
                // lookups are defined together in one class.
                return NamespaceErrorDetails.ColumnCount;
            }
        }

        /// <summary>
        /// This name is used as an XML element name on the root level
        /// This will be used to understand the data once exported to an XML file.
        /// </summary>
        protected override string XMLHeader
        {
            get
            {
                // This is the root XML element name for this message. Renaming it changes the
                // element name in every exported file of this message.
                return "namespace_issues";
            }
        }

        /// <summary>
        /// The constructor. Refer to the base class documentation for more information.
        /// </summary>
        /// <param name="severity"></param>
        /// <param name="code"></param>
        /// <param name="message"></param>
        /// <param name="context"></param>
        /// <param name="phase"></param>
        /// <param name="deploymentVersion"></param>
        /// <param name="children"></param>
        public NamespaceErrorLogMessage(LoggingSeverity severity, int code, String message, String context, DeploymentPhase phase, string deploymentVersion, NamespaceErrorDetails[] children)
            : base(severity, code, message, context, phase, deploymentVersion, children)
        {
        }

        /// <summary>
        /// Returns the display name of the second level 
        /// attribute for the given column index on relationship relationIndex
        /// </summary>
        /// <param name="relationIndex"></param>
        /// <param name="colIndex"></param>
        /// <returns></returns>
        public override string GetChildColumnFieldName(int relationIndex, int colIndex)
        {
            // Serialization field names come from NamespaceErrorDetails. The display names are a
            // separate lookup, so both must agree on column indices.
            return NamespaceErrorDetails.GetColumnFieldName(relationIndex, colIndex);
        }

        /// <summary>
        /// Translated String for the associated column with the column
        /// index for the given relationship
        /// </summary>
        /// <param name="relationIndex"></param>
        /// <param name="colIndex"></param>
        /// <returns></returns>
        public override string GetChildColumnName(int relationIndex, int colIndex)
        {
            // This passes through to NamespaceErrorDetails, which defines the valid relation and
            // column index ranges.
            return NamespaceErrorDetails.GetColumnName(relationIndex, colIndex);
        }

    }
}
