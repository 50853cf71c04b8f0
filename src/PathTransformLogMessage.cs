namespace DeploymentUtilityUtil
{
    /// <summary>
    /// Multicolumn list log message whose rows are PathTransformData records: a source and a
    /// destination path with optional qualified names.
    /// </summary>
    public class PathTransformLogMessage : MultiColumnListLogMessage<PathTransformData>
    {
        /// <summary>
        /// This name is used as an XML element name on the root level
        /// This will be used to understand the data once exported to an XML file.
        /// </summary>
        protected override string XMLHeader
        {
            get
            {
                // This uses the same root name as SimplePathTransformLogMessage. The two exports
                // differ only in the optional qualified-name attributes on each file element.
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
                // There are five columns, taken from PathTransformData.ColumnCount, which also
                // owns the index-to-name mapping.
                return PathTransformData.ColumnCount;
            }
        }

        /// <summary>
        /// Refer to MissingLabVIEWRuntimeData for more details
        /// </summary>
        public override string GetChildColumnFieldName(int relationIndex, int colIndex)
        {
            // Column indices follow PathTransformData, where index 2 is the source qualified name
            // and index 3 is the destination path.
            return PathTransformData.GetColumnFieldName(relationIndex, colIndex);
        }

        /// <summary>
        /// Refer to MissingLabVIEWRuntimeData for more details
        /// </summary>
        public override string GetChildColumnName(int relationIndex, int colIndex)
        {
            return PathTransformData.GetColumnName(relationIndex, colIndex);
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
        public PathTransformLogMessage(LoggingSeverity severity, int code, string message, string context, DeploymentPhase phase, string deploymentVersion, PathTransformData[] children)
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
            // This overrides the base relation display name with a fixed key; relationIndex is
            // ignored.
            return "RELATION_PATH_TRANSFORMATIONS";
        }
    }
}
