/*
 * Returns a Revit document's elements for a Type fixed at construction, handing each lookup to
 * CollectorUtils.
 */
using Autodesk.Revit.DB;
using TelleFen.Common.ValueProviders.Interfaces;
using TelleFen.ElementUtils;
using System;
using System.Collections.Generic;

namespace TelleFen.BimCore.Services.ElementProviders
{
    public class ElementsProviderOfType : IValueProvider<Document, List<Element>>
    {
        /// <summary>
        /// Set only by the constructor and read on every Provide call; null is not rejected here.
        /// </summary>
        private Type _type;

        public ElementsProviderOfType(Type type)
        {
            _type = type;
        }

        public List<Element> Provide(Document doc)
        {
            return CollectorUtils.GetElementsOfCategoryClass(doc, _type);
        }
    }
}
