namespace DeploymentUtilityUtil
{
    /// <summary>
    /// Multicolumn list log message whose rows are SimplePathTransformData records, each a source
    /// and destination path with no qualified names.
    /// </summary>
    public class SimplePathTransformLogMessage : MultiColumnListLogMessage<SimplePathTransformData>
    {
        /// <summary>
        /// This name is used as an XML element name on the root level
        /// This will be used to understand the data once exported to an XML file.
        /// </summary>
        protected override string XMLHeader
        {
            get
            {
                // This uses the same root name as PathTransformLogMessage. Here the file elements
                // never carry qualified-name attributes.
                return "source_destinations";
            }
        }

        /// <summary>
        /// The count of children for each 2nd level record,
        /// Refer to MissingLabVIEWRuntimeData for more details.
        /// </summary>
        public override int ChildColumnCount
        {
            get
            {
                // There are three columns, from SimplePathTransformData.ColumnCount, which also
                // owns the name lookups.
                return SimplePathTransformData.ColumnCount;
            }
        }

        /// <summary>
        /// Refer to MissingLabVIEWRuntimeData for more details
        /// </summary>
        public override string GetChildColumnFieldName(int relationIndex, int colIndex)
        {
            // Column indices follow SimplePathTransformData, where the destination path is index
            // 2.
            return SimplePathTransformData.GetColumnFieldName(relationIndex, colIndex);
        }

        /// <summary>
        /// Refer to MissingLabVIEWRuntimeData for more details
        /// </summary>
        public override string GetChildColumnName(int relationIndex, int colIndex)
        {
            return SimplePathTransformData.GetColumnName(relationIndex, colIndex);
        }

        /// <summary>
        /// A passthrough constructor for MCLB messages.
        /// </summary>
        /// <param name="severity"></param>
        /// <param name="code"></param>
        /// <param name="message"></param>
        /// <param name="context"></param>
        /// <param name="phase"></param>
        /// <param name="deploymentVersion"></param>
        /// <param name="children"></param>
        public SimplePathTransformLogMessage(LoggingSeverity severity, int code, string message, string context, DeploymentPhase phase, string deploymentVersion, SimplePathTransformData[] children)
            : base(severity, code, message, context, phase, deploymentVersion, children)
        {

        }

        /// <summary>
        /// Returns the display name of the path transformations relationship.
        /// </summary>
        /// <param name="relationIndex"></param>
        /// <returns></returns>
        public override string GetRelationDisplayName(int relationIndex)
        {
            // This is the same fixed relation display key as PathTransformLogMessage;
            // relationIndex is ignored.
            return "RELATION_PATH_TRANSFORMATIONS";
        }
    }
}
