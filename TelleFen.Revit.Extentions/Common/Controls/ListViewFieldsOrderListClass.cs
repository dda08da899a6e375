using System.Windows.Forms;

namespace TelleFen.Revit.Extentions.Common.Controls;

/// <summary>
/// A class that holds information about items order in ListView
/// clone - a ListViewItem
/// currentIndex - index at the list view
/// defaultIndex - index that must be as by default
/// check - a field's check status
/// </summary>
public class ListViewFieldsOrderListClass
{
    /// <summary>
    /// A ListViewItem of a ListView having this format
    /// </summary>
    public ListViewItem clone;

    /// <summary>
    /// The ListViewItem's index at the list view
    /// </summary>
    public int currentIndex;

    /// <summary>
    /// The ListViewItem's index that it must have
    /// </summary>
    public int defaultIndex;

    /// <summary>
    /// A ListViewItem's check status
    /// </summary>
    public bool check;

    /// <summary>
    /// Stores the given item reference itself, not a copy, so later edits to that item show through
    /// clone. No argument is checked: null items and out-of-range or duplicate indexes are
    /// accepted.
    /// </summary>
    public ListViewFieldsOrderListClass(ListViewItem clone, int currentIndex, int defaultIndex, bool check)
    {
        this.clone = clone;
        this.currentIndex = currentIndex;
        this.defaultIndex = defaultIndex;
        this.check = check;
    }
}
