namespace DeploymentUtilityUtil
{
    /// <summary>
    /// This class represents a multicolumn relationship log.
    /// For more details as how multicolumn relationships are setup, please refer to
    /// MissingLabVIEWRuntimeData
    /// </summary>
    public class MissingLabVIEWRuntimeLogMessage : MultiColumnListLogMessage<MissingLabVIEWRuntimeData>
    {
        /// <summary>
        /// This name is used as an XML element name on the root level
        /// This will be used to understand the data once exported to an XML file.
        /// </summary>
        protected override string XMLHeader
        {
            get
            {
                // This is the root XML element name for this message's export. Renaming it changes
                // the layout of every exported file of this kind.
                return "required_runtimes";
            }
        }

        /// <summary>
        /// The count of children for each 2nd level record,
        /// Refer to MissingLabVIEWRuntimeData for more details
        /// </summary>
        public override int ChildColumnCount
        {
            get
            {
                // The count lives in MissingLabVIEWRuntimeData beside the name lookups for its two
                // columns, version and bitness, so all three stay in step.
                return MissingLabVIEWRuntimeData.ColumnCount;
            }
        }

        /// <summary>
        /// Refer to MissingLabVIEWRuntimeData for more details
        /// </summary>
        public override string GetChildColumnFieldName(int relationIndex, int colIndex)
        {
            // Serialization field name; out-of-range column indices yield an empty string from the
            // data class.
            return MissingLabVIEWRuntimeData.GetColumnFieldName(relationIndex, colIndex);
        }

        /// <summary>
        /// Refer to MissingLabVIEWRuntimeData for more details
        /// </summary>
        public override string GetChildColumnName(int relationIndex, int colIndex)
        {
            // This returns a key per column rather than display text; unknown indices give an
            // empty string.
            return MissingLabVIEWRuntimeData.GetColumnName(relationIndex, colIndex);
        }

        /// <summary>
        /// A passthrough constructor for MCLB messages
        /// </summary>
        /// <param name="severity"></param>
        /// <param name="code"></param>
        /// <param name="message"></param>
        /// <param name="context"></param>
        /// <param name="phase"></param>
        /// <param name="deploymentVersion"></param>
        /// <param name="children"></param>
        public MissingLabVIEWRuntimeLogMessage(LoggingSeverity severity, int code, string message, string context, DeploymentPhase phase, string deploymentVersion, MissingLabVIEWRuntimeData[] children)
            : base(severity, code, message, context, phase, deploymentVersion, children)
        {
        }
    }
}
