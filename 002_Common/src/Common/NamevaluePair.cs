/*
 * Holds one name with an untyped value, both readable and writable through properties. The default
 * constructor sets both to an empty string, so Value starts as a string rather than null. ToString
 * returns only the name, leaving the value out.
 */
using System;

namespace Common
{
    /// <summary>
    /// holds a name and value
    /// </summary>
    public class NameValuePair
    {
        #region Attributes
        private string _Name;
        private object _Value;
        #endregion

        #region Properties
        public string Name 
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public Object Value
        {
            get { return _Value; }
            set { _Value = value; }
        }
        #endregion

        #region Constructors
        public NameValuePair()
            : base()
        {
            _Name = string.Empty;
            _Value = string.Empty;
        }

        public NameValuePair(
            string name, object value)
            : base()
        {
            _Name = name ;
            _Value = value ;
        }
        #endregion

        public override string ToString()
        {
            return _Name;
        }
    }
}
