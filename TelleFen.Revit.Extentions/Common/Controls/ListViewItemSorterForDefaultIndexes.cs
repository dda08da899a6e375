/*
 * Orders entries ascending by defaultIndex, so an entry with 2 precedes one with 5, and equal
 * indexes compare as 0.
 */
using System.Collections.Generic;

namespace TelleFen.Revit.Extentions.Common.Controls;

public class ListViewItemSorterForDefaultIndexes : IComparer<ListViewFieldsOrderListClass>
{
    public int Compare(ListViewFieldsOrderListClass item1, ListViewFieldsOrderListClass item2)
    {
        return item1.defaultIndex.CompareTo(item2.defaultIndex);
    }
}
