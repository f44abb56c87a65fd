/*
 * Attribute for properties that holds a display label, a position, a sort technique, and hidden,
 * nested and ignore-status flags. Instances sort by Position and count as equal when their
 * IgnoreStatus flags match.
 */
using System;

namespace Common
{
	/// <summary>
	/// Only properties may carry it, and Inherited = false keeps it from applying to overriding
	/// properties in derived classes.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, Inherited = false)]
	public class PropertyUsageAttribute : Attribute, IComparable
	{
		string _displayText;
		int _position;
		int _sortTechnique;
		bool _ignoreStatus;
		bool _hidden;
		bool _isNested = false;
		Type _parentType;

		public int SortTechnique
		{
			get
			{
				return _sortTechnique;
			}
			set
			{
				_sortTechnique = value;
			}
		}

		public string DisplayText
		{
			get
			{
				return _displayText;
			}
			set
			{
				_displayText = value;
			}
		}

		public int Position
		{
			get {
				return _position;
			}
			set
			{
				_position = value;
			}
		}

		public bool IgnoreStatus
		{
			get
			{
				return _ignoreStatus;
			}
			set
			{
				_ignoreStatus = value;
			}
		}

		public bool Hidden
		{
			get
			{
				return _hidden;
			}
			set
			{
				_hidden = value;
			}
		}

		public bool IsNested
		{
			get
			{
				return _isNested;
			}
			set
			{
				_isNested = value;
			}
		}

		public Type ParentType
		{
			get
			{
				return _parentType;
			}
			set
			{
				_parentType = value;
			}
		}

		/// <summary>
		/// Each constructor sets Position and SortTechnique to -1 to mark them as not given;
		/// anything else left unset keeps its default of null text or false.
		/// </summary>
		public PropertyUsageAttribute()
		{
			SortTechnique = -1;
			Position = -1;
			IgnoreStatus = false;
		}

		public PropertyUsageAttribute(string displayText)
		{
			SortTechnique = -1;
			Position = -1;
			IgnoreStatus = false;
			DisplayText = displayText;
		}

		public PropertyUsageAttribute(bool ignoreStatus)
		{
			IgnoreStatus = ignoreStatus;
			Position = -1;
			SortTechnique = -1;
		}

		public PropertyUsageAttribute(bool ignoreStatus, bool hide)
		{
			SortTechnique = -1;
			Position = -1;
			IgnoreStatus = ignoreStatus;
			Hidden = hide;
		}

		public PropertyUsageAttribute(bool ignoreStatus, string displayText)
		{
			Position = -1;
			SortTechnique = -1;
			IgnoreStatus = ignoreStatus;
			DisplayText = displayText;
		}

		/// <summary>
		/// Falls back to the property's own name only when DisplayText is null; an empty string is
		/// returned as it is.
		/// </summary>
		public string FetchTextToDisplay(System.Reflection.PropertyInfo member)
		{
			if (DisplayText == null)
			{
				return member.Name;
			}
			return DisplayText;	
		}
		#region IComparable Members

		/// <summary>
		/// Orders by ascending Position, e.g. 2 against 5 gives -1 and two -1 positions give 0; a
		/// null or non-attribute argument sorts after this one.
		/// </summary>
		public int CompareTo(object obj)
		{
			PropertyUsageAttribute e = obj as PropertyUsageAttribute;
			if (e == null)
			{
				return -1;
			}
			if (Position == e.Position)
			{
				return 0;
			}
			if (Position < e.Position)
			{
				return -1;
			}
			return 1;
		}
		/// <summary>
		/// Looks only at IgnoreStatus, so attributes with different text or positions are still
		/// equal when that flag matches.
		/// </summary>
		public override bool Equals(object obj)
		{
			PropertyUsageAttribute other = obj as PropertyUsageAttribute;
			if (other != null && IgnoreStatus == other.IgnoreStatus)
			{
				return true;
			}
			return false;
		}

		#endregion
	}
}
