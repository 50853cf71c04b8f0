using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace DeploymentUtilityUtil
{
    /// <summary>
    /// Log message that can replicate a conventional multicolumn relation.
    /// These messages records are generally referred to as table message, legacy message,
    /// multicolumn messsage, or MCLB message.
    /// 
    /// Example: Path Transformation Messages (Creates a 2 column two dots table)
    /// Source Path |                Destination Path
    /// -----------------------------------------------------
    /// Path1       | PathTransformedToLower1
    /// Path2       | PathTransformedToLower2
    /// 
    /// To extend from this log message, you will need to implement the following
    /// methods: GetChildColumnFieldName, GetChildColumnName
    /// You also will have to implement the constructor and abstract properties
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class MultiColumnListLogMessage<T> : LogMessage, IRelationMultiColumnData, IRelationColumnData, IRelationData
        where T : IRelationData, IExportable
    {
        /// <summary>
        /// How many columns this relation has
        /// </summary>
        public abstract int ChildColumnCount { get; }

        /// <summary>
        /// The field name of column {0} on relationship {1}
        /// 0 is the column number or index.
        /// 1 is the relationship index
        /// </summary>
        /// <param name="relationIndex"></param>
        /// <param name="colIndex"></param>
        /// <returns></returns>
        public abstract string GetChildColumnFieldName(int relationIndex, int colIndex);

        /// <summary>
        /// The name of column {0} on relationship {1}.
        /// This should be translatable.
        /// 0 is the column number or index.
        /// 1 is the relationship index.
        /// </summary>
        /// <param name="relationIndex"></param>
        /// <param name="colIndex"></param>
        /// <returns></returns>
        public abstract string GetChildColumnName(int relationIndex, int colIndex);

        /// <summary>
        /// The multicolumn list, starting from the container's
        /// (this) perspective, there are two levels of this list
        /// </summary>
        public RelationList<T> Children { get; set; }

        /// <summary>
        /// This name is used as an XML element name on the root level
        /// This will be used to understand the data once exported to an XML file.
        /// 
        /// This should be overridden if the default export behaviors needs to be changed.
        /// </summary>
        protected virtual String XMLHeader
        {
            get
            {
                // This value is combined with the namespace passed to GetSpecificExportXML to name
                // the root element, so an override must return a valid XML name or building the
                // element throws.
                return "additional_information";
            }
        }

        /// <summary>
        /// Optional name this relationship will have.
        /// This will be put as an xml attribute on the root element
        /// for faciliating finding the right data
        /// 
        /// Override this as needed
        /// </summary>
        protected virtual string DataName
        {
            get
            {
                // Returning null here leaves out the data_name attribute on export.
                return null;
            }
        }

        /// <summary>
        /// Used for serialization purposes
        /// </summary>
        public T[] ChildrenArray
        {
            set
            {
                // Assigning replaces the whole Children list instead of appending to it.
                this.Children = new RelationList<T>(value);
            }
        }

        /// <summary>
        /// Used to determine if there are children or not
        /// for serialization purposes(IRelationData implementation).
        /// </summary>
        public override bool HasChildren
        {
            get
            {
                // Children must be non-null here; its public setter is not guarded, so a null
                // assignment makes this getter throw.
                return this.Children.Count != 0;
            }
        }

        /// <summary>
        /// IRelationData implementation detail(Used for serialization purposes).
        /// There is only one relationship, so it returns 1.
        /// </summary>
        public override int RelationCount
        {
            get
            {
                // Since there is only one relation, every relationIndex-taking member here treats
                // the index as 0 and does not look at it.
                return 1;
            }
        }

        /// <summary>
        /// For the the display name of the second level of attributes.
        /// Implementation for IRelationData for serialization purposes
        /// </summary>
        /// <param name="relationIndex"></param>
        /// <returns></returns>
        public override string GetRelationDisplayName(int relationIndex)
        {
            // The same display name is returned for every relationIndex.
            return "RELATION_DETAILS";
        }

        /// <summary>
        /// For the the name of the second level of attributes, this does NOT need
        /// to match the display name.
        /// Implementation for IRelationData for serialization purposes
        /// </summary>
        /// <param name="relationIndex"></param>
        /// <returns></returns>
        public override string GetRelationName(int relationIndex)
        {
            // The same name is returned for every relationIndex.
            return "AdditionalDetailsListLevel";
        }

        /// <summary>
        /// Returns a list of count relations to populate the second level of attributes.
        /// Implementation for IRelationData for serialization purposes
        /// </summary>
        /// <param name="relationIndex"></param>
        /// <returns></returns>
        public override IList GetDetailList(int relationIndex)
        {
            // This hands out the Children list itself, so a caller that modifies it also changes
            // this message's rows.
            return this.Children;
        }

        /// <summary>
        /// Returns the tooltip for a cell on the 2nd level of attributes for the given relation
        /// index, row index, and column index of the child.
        /// Implementation for IRelationData for serialization purposes
        /// </summary>
        /// <param name="relationIndex"></param>
        /// <param name="rowIndex"></param>
        /// <param name="colIndex"></param>
        /// <returns></returns>
        public override string GetChildToolTip(int relationIndex, int rowIndex, int colIndex)
        {
            // relationIndex is ignored because RelationCount is always 1. A row that does not
            // implement ISupportsDifferentValues gets a null tooltip rather than an error.
            ISupportsDifferentValues supportsDifferentValues = this.Children[rowIndex] as ISupportsDifferentValues;

            if (supportsDifferentValues != null)
            {
                return supportsDifferentValues.GetToolTip(colIndex);
            }

            return null;
        }

        /// <summary>
        /// Returns the cell's value at the 2nd level with a child, column, and row index for the given
        /// relation.
        /// Implementation for IRelationData for serialization purposes
        /// </summary>
        /// <param name="relationIndex"></param>
        /// <param name="rowIndex"></param>
        /// <param name="colIndex"></param>
        /// <returns></returns>
        public override string GetChildEditValue(int relationIndex, int rowIndex, int colIndex)
        {
            // As with tooltips, only rows implementing ISupportsDifferentValues supply a value;
            // the others yield null.
            ISupportsDifferentValues supportsDifferentValues = this.Children[rowIndex] as ISupportsDifferentValues;

            if (supportsDifferentValues != null)
            {
                return supportsDifferentValues.GetEditValue(colIndex);
            }

            return null;
        }

        /// <summary>
        /// Constructor for the multicolumn list log message
        /// </summary>
        /// <param name="severity"></param>
        /// <param name="code"></param>
        /// <param name="message"></param>
        /// <param name="context"></param>
        /// <param name="phase"></param>
        /// <param name="deploymentVersion"></param>
        /// <param name="children"></param>
        public MultiColumnListLogMessage(LoggingSeverity severity, int code, string message, string context, DeploymentPhase phase, string deploymentVersion, IList<T> children)
            : base(severity, code, message, context, phase, deploymentVersion)
        {
            // Both constructors end here; the array overload first copies the array into a
            // List<T>, which throws ArgumentNullException for a null array.
            this.Children = new RelationList<T>(children);
        }

        /// <summary>
        /// Another constructor for multicolumn list log messages.
        /// This version is what we should expect from log messages deserialized
        /// from an XML file.
        /// </summary>
        /// <param name="severity"></param>
        /// <param name="code"></param>
        /// <param name="message"></param>
        /// <param name="context"></param>
        /// <param name="phase"></param>
        /// <param name="deploymentVersion"></param>
        /// <param name="children"></param>
        public MultiColumnListLogMessage(LoggingSeverity severity, int code, String message, String context, DeploymentPhase phase, string deploymentVersion, T[] children)
            : this(severity, code, message, context, phase, deploymentVersion, new List<T>(children))
        {
        }

        /// <summary>
        /// The location paths, we simply adds all the children log's location paths
        /// together.
        /// </summary>
        public override IEnumerable<LocationPath> LocationPaths
        {
            get
            {
                // A new list is built on each read, so it reflects Children as it is at that
                // moment, in child order.
                List<LocationPath> paths = new List<LocationPath>();
                foreach (T child in this.Children)
                {
                    // Every child must also implement ILocationContainer, which the generic
                    // constraint does not require; a child that does not makes this getter throw
                    // InvalidCastException.
                    ILocationContainer container = (ILocationContainer)child;
                    paths.AddRange(container.LocationPaths);
                }
                return paths;
            }
        }

        /// <summary>
        /// Returns the XML for this log, with one element per child
        /// under a root element named by XMLHeader.
        /// </summary>
        /// <param name="ts"></param>
        /// <returns></returns>
        public override XObject GetSpecificExportXML(XNamespace ts)
        {
            // Select is lazy, but the XElement constructor enumerates it at once, so each child's
            // GetExportXML runs here, in Children order.
            IEnumerable<XObject> childXElements = this.Children.Select(child => child.GetExportXML(ts));
            XElement rootXElement = new XElement(ts + XMLHeader, childXElements);

            // The attribute is added only for a non-null name, and the default DataName is null,
            // so by default the root element has no data_name attribute.
            if (this.DataName != null)
            {
                rootXElement.Add(new XAttribute("data_name", this.DataName));
            }


            return rootXElement;
        }

        /// <summary>
        /// Returns the legacy log message string.
        /// </summary>
        /// <returns></returns>
        public override string GetExportLegacyString()
        {
            IEnumerable<string> childStrings = this.Children.Select(child => child.GetExportLegacyString());
            // With children "a" and "b" this gives base, newline, "a", newline, "b". With no
            // children the result still ends in one trailing newline after the base text.
            return base.GetExportLegacyString() + Environment.NewLine + String.Join(Environment.NewLine, childStrings);
        }
    }
}
