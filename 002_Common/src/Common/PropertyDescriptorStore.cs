using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Common
{
    /// <summary>
    /// Keeps one sorted descriptor collection per type, so the reflection and sorting run only on
    /// the first request for each type.
    /// </summary>
    public static class PropertyDescriptorStore
    {
        static IDictionary<Type, PropertyDescriptorCollection> m_PDCStore;

        static PropertyDescriptorStore()
        {
            m_PDCStore = new Dictionary<Type, PropertyDescriptorCollection>();
        }

        public static PropertyDescriptorCollection GetPropertyDescriptor(Type type)
        {
            PropertyDescriptorCollection pdc = null;

            // Only the properties that pass the PropertyUsageAttribute(false) filter are fetched.
            if (! m_PDCStore.TryGetValue(type, out pdc))
            {
                // sorting by declarative order
                pdc = TypeDescriptor.GetProperties(type, new Attribute[] { new PropertyUsageAttribute(false) });
                // Sort returns a new ordered collection. Caching that result instead of pdc is
                // what keeps later lookups ordered.
                m_PDCStore.Add(type, pdc.Sort(new PropertyDescriptorComparer()));
            }

            // Both the first call and later calls return the same cached instance.
            return m_PDCStore[type];
        }
    }

    /// <summary>
    /// Orders properties by ascending PropertyUsageAttribute.Position. Positions 2 and 5 give -1,
    /// and equal positions give 0, so the order between them is not set by this comparer.
    /// </summary>
    public class PropertyDescriptorComparer : System.Collections.IComparer
    {
        #region IComparer Members
        /// <summary>
        /// Compares two properties for sorting in the declarative order
        /// of the specified sort attribute
        /// </summary>
        /// <param name="x">X value</param>
        /// <param name="y">Y value</param>
        /// <returns>the comparison of the two sort positions</returns>
        public int Compare(object x, object y)
        {
            PropertyDescriptor d1 = x as PropertyDescriptor;
            PropertyDescriptor d2 = y as PropertyDescriptor;
            int index1, index2;
            PropertyUsageAttribute sortAttr1 = null, sortAttr2 = null;

            //
            // Locate the PropertyUsageAttribute of each property.
            //
            for (index1 = 0; index1 < d1.Attributes.Count; index1++)
            {
                // The loop doesn't stop at a match, so if a property has several such attributes,
                // the last one decides.
                if (d1.Attributes[index1] is PropertyUsageAttribute)
                {
                    sortAttr1 = (PropertyUsageAttribute)d1.Attributes[index1];
                }
            }

            for (index2 = 0; index2 < d2.Attributes.Count; index2++)
            {
                if (d2.Attributes[index2] is PropertyUsageAttribute)
                {
                    sortAttr2 = (PropertyUsageAttribute)d2.Attributes[index2];
                }
            }

            //
            // Sort by the sortAttribute's criteria
            //
            int order1 = sortAttr1.Position;
            int order2 = sortAttr2.Position;

            //
            // Return value of -1 means d1 is less than d2
            // Return value of 0 means d1 is equal to d2
            // Return value of 1 means d1 is greater than d2
            //
            return order1.CompareTo(order2);
        }
        #endregion
    }
}
