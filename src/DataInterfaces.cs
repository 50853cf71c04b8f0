/*
 * Declares shared data contracts: enums that tag how a file or installer entered a patch, and
 * interfaces that expose child relations by relation, row and column index, give per-column
 * tooltip and edit values, and export to XML, legacy strings or summary attributes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;

namespace DeploymentUtilityUtil
{
    #region Enumerations

    public enum FilePatchInclusionState
    {
        Added,
        Modified,
        Removed,
        Unchanged,
        NotPresent
    }

    public enum InstallerInclusionState
    {
        Added,
        Upgraded,
    }

    #endregion

    #region Interfaces
    /// <summary>
    /// Child data is addressed first by a relation index bounded by RelationCount, then by row and
    /// column within that relation.
    /// </summary>
    public interface IRelationData
    {
        IList GetDetailList(int relationIndex);

        int RelationCount { get; }

        bool HasChildren { get; }

        string GetRelationName(int relationIndex);

        string GetRelationDisplayName(int relationIndex);

        string GetChildToolTip(int relationIndex, int rowIndex, int colIndex);

        string GetChildEditValue(int relationIndex, int rowIndex, int colIndex);
    }

    /// <summary>
    /// The inheritance chain runs IRelationData, then IRelationColumnData, then this interface,
    /// which adds a column count and a field name per column.
    /// </summary>
    public interface IRelationMultiColumnData : IRelationColumnData
    {
        int ChildColumnCount { get; }

        string GetChildColumnFieldName(int relationIndex, int colIndex);
    }

    public interface IRelationColumnData : IRelationData
    {
        string GetChildColumnName(int relationIndex, int columnIndex);
    }

    public interface ISupportsDifferentValues
    {
        string GetToolTip(int colIndex);

        string GetEditValue(int colIndex);
    }

    public interface IStringExportable
    {
        string GetExportLegacyString();
    }

    public interface IXMLExportable
    {
        XElement GetExportXML(XNamespace ts);
    }

    /// <summary>
    /// Adds no members, so implementers must supply both the XML and the legacy string export.
    /// </summary>
    public interface IExportable : IXMLExportable, IStringExportable
    {
    }

    public interface IXMLSummaryProvider
    {
        IEnumerable<XAttribute> GetSummaryInformation();
    }

    #endregion
}
