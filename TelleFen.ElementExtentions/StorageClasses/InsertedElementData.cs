/*
 * Records pairs linking a Revit element to an element inserted for it, and removes a pair by the
 * inserted element's UniqueId.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace TelleFen.ElementExtentions.StorageClasses
{
    public class InsertedElementData
    {
        public List<InsertedElementDataItem> Items;
        public InsertedElementData()
        {
            Items= new List<InsertedElementDataItem>();
        }
        /// <summary>
        /// Builds the pair, stores it through the other overload and returns it.
        /// </summary>
        public InsertedElementDataItem AddItem(Element RelatedElement, Element InsertedElement)
        {
            InsertedElementDataItem i = new InsertedElementDataItem();
            i.RelatedElement = RelatedElement;
            i.InsertedElement = InsertedElement;
            this.AddItem(i);
            return i;
        }
        public void AddItem(InsertedElementDataItem item)
        {
            // Items is public and may be set to null, so it is recreated first.
            if(Items == null)
            {
                Items = new List<InsertedElementDataItem>();
            }
            Items.Add(item);
        }

        public void Delete(Element Inserted)
        {
            if(this.Items != null)
            {
                foreach(InsertedElementDataItem i in this.Items)
                {
                    // Only the first match is removed; returning at once avoids iterating a
                    // changed list.
                    if(i.InsertedElement.UniqueId == Inserted.UniqueId)
                    {
                        this.Items.Remove(i);
                        return;
                    }
                }
            }
        }
    }
}
