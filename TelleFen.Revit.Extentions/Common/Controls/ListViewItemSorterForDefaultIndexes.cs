using System.Collections.Generic;

namespace TelleFen.Revit.Extentions.Common.Controls;

public class ListViewItemSorterForDefaultIndexes : IComparer<ListViewFieldsOrderListClass>
{
    /// <summary>
    /// Orders by defaultIndex ascending; equal defaults compare equal, so an unstable sort may swap
    /// them.
    /// </summary>
    public int Compare(ListViewFieldsOrderListClass index1, ListViewFieldsOrderListClass index2)
    {
        return index1.defaultIndex.CompareTo(index2.defaultIndex);
    }
}
