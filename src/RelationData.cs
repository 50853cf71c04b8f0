namespace DeploymentUtilityUtil
{
	using DevExpress.Data;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;

	/// <summary>
	/// IRelationData holdes the data for each row in a relation.
	/// </summary>
	public class EmptyRelationData : IRelationData
	{
		/// <summary>
		/// Get the detail list for this row.
		/// </summary>
		/// <param name="relationIndex"> relationIndex</param>
		/// <returns>Return a list of the child rows.</returns>
		public IList GetDetailList(int relationIndex)
		{
			// Returns null for any relationIndex. With RelationCount 0 and HasChildren false, such
			// a row never shows a detail list.
			return null;
		}

		/// <summary>
		/// Count of how many relations this data has.
		/// </summary>
		public int RelationCount
		{
			get
			{
				// With no relations, no relationIndex is valid for this row.
				return 0;
			}
		}

		/// <summary>
		/// Whether the backing data is empty. (Indicates whether or not it should be showed a relation to another list.)
		/// </summary>
		public bool HasChildren
		{
			get
			{
				// False makes RelationList.IsMasterRowEmpty report this row as empty.
				return false;
			}
		}

		/// <summary>
		/// Get the name for the child level of the relation at this row.
		/// </summary>
		/// <param name="relationIndex">relationIndex</param>
		/// <returns>Name of relation.</returns>
		public string GetRelationName(int relationIndex)
		{
			return string.Empty;
		}

		/// <summary>
		/// Get the display name for the child level of the relation.
		/// If there's no relation, then this function should return "String.Empty"
		/// </summary>
		/// <param name="relationIndex">relationIndex</param>
		/// <returns>Returns the child level name of the relation.</returns>
		public string GetRelationDisplayName(int relationIndex)
		{
			// An empty string is what RelationList passes to Translate for this row's display
			// name.
			return string.Empty;
		}

		/// <summary>
		/// Get the tool tip text for the specified child cell.
		/// </summary>
		/// <param name="relationIndex">Row index of the detail list.</param>
		/// <param name="rowIndex">Row index of the detail list.</param>
		/// <param name="colIndex">Column index of the detail list.</param>
		/// <returns>The tool tip text for the specified cell, or null if there is no tool tip.</returns>
		public string GetChildToolTip(int relationIndex, int rowIndex, int colIndex)
		{
			// Returns an empty string, not null, for every cell.
			return string.Empty;
		}

		/// <summary>
		/// Get the display edit value for the specified child cell.
		/// </summary>
		/// <param name="relationIndex">Row index of the detail list.</param>
		/// <param name="rowIndex">Row index of the detail list.</param>
		/// <param name="colIndex">Column index of the detail list. </param>
		/// <returns>The display edit value for the specified cell, or null if there is no edit value.</returns>
		public string GetChildEditValue(int relationIndex, int rowIndex, int colIndex)
		{
			return string.Empty;
		}
	}

	/// <summary>
	/// RelationList holds the top level relations.
	/// </summary>
	/// <typeparam name="T">An IRelationData object.</typeparam>
	public class RelationList<T> : BindingList<T>, IRelationListEx where T : IRelationData
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RelationList{T}"/> class.
		/// </summary>
		public RelationList()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RelationList{T}"/> class.
		/// </summary>
		/// <param name="list">The data list for the relation list.</param>
		public RelationList(IList<T> list) : base(list)
		{
		}

		/// <summary>
		/// Get the detail list for this row.
		/// </summary>
		/// <param name="index">Specifies the row index of the detail list.</param>
		/// <param name="relationIndex">Specifies the relation index of the detail list. .</param>
		/// <returns>Return a list of the child rows specified by the relationIndex, or null if no relation is present.</returns>
		public IList GetDetailList(int index, int relationIndex)
		{
			// Any negative index, including int.MinValue, yields null. An index at or past Count
			// is not checked here and reaches the indexer.
			if (index == int.MinValue || index < 0)
			{
				return null;
			}

			return this[index].GetDetailList(relationIndex);
		}

		/// <summary>
		/// Get the name for the child level of the relation at this row.
		/// </summary>
		/// <param name="index">Specifies the row index of the detail list.</param>
		/// <param name="relationIndex">Specifies the relation index of the detail list.</param>
		/// <returns></returns>
		public string GetRelationName(int index, int relationIndex)
		{
			if (index == int.MinValue || index < 0)
			{
				return string.Empty;
			}

			return this[index].GetRelationName(relationIndex);
		}

		/// <summary>
		/// Indicates whether the relational structure in this row is empty. Return false for the specified row
		/// if it should have a childlist, and return true if the row has no child list, meaning that the list is empty.
		/// </summary>
		/// <param name="index">Specifies the row index whose relational structure is to be checked.</param>
		/// <param name="relationIndex">Specifies the relation index of the detail list.</param>
		/// <returns></returns>
		public bool IsMasterRowEmpty(int index, int relationIndex)
		{
			// Unlike the other guards, a negative index reports the row as not empty.
			if (index == int.MinValue || index < 0)
			{
				return false;
			}

			// Inverts HasChildren, so a row with children counts as not empty.
			return !this[index].HasChildren;
		}

		/// <summary>
		/// Relation count.
		/// </summary>
		public int RelationCount
		{
			get
			{
				// The list always declares one relation, whatever each row's own RelationCount is.
				return 1;
			}
		}

		/// <summary>
		/// Get the relation count.
		/// </summary>
		/// <param name="index">the index.</param>
		/// <returns>the relation count.</returns>
		public int GetRelationCount(int index)
		{
			// A negative index reports zero relations.
			if (index == int.MinValue || index < 0)
			{
				return 0;
			}

			return this[index].RelationCount;
		}

		/// <summary>
		/// Get the relation name.
		/// </summary>
		/// <param name="index">the index.</param>
		/// <param name="relationIndex">the relation index.</param>
		/// <returns>the relation name.</returns>
		public string GetRelationDisplayName(int index, int relationIndex)
		{
			if (index == int.MinValue || index < 0)
			{
				return string.Empty;
			}

			// Only the display name goes through Translate. GetRelationName returns the row's name
			// unchanged.
			return DeploymentUtilityHelper.Translate(this[index].GetRelationDisplayName(relationIndex));
		}
	}
}
