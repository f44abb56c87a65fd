/*
 * Pairs a PropertyUsageAttribute with the PropertyInfo it was found on. Both are fixed at
 * construction and exposed read-only.
 */
using System.Reflection;
namespace Common
{
    public class PropertyInfoHolder
    {
        private PropertyUsageAttribute _customAtrributeInfo;
        public PropertyUsageAttribute CustomAtrributeInfo
        {
            get
            {
                return _customAtrributeInfo;
            }
        }

        private PropertyInfo _propertyInformation;
        public PropertyInfo PropertyInformation
        {
            get
            {
                return _propertyInformation;
            }
        }
        /// <summary>
        /// Neither argument is checked, so either property may return null if null was passed in.
        /// </summary>
        public PropertyInfoHolder(PropertyUsageAttribute customAtrributeInfo, PropertyInfo propertyInformation)
        {
            _customAtrributeInfo = customAtrributeInfo;
            _propertyInformation = propertyInformation;
        }
    }
}
