/*
 * FlexGridColumn describes one grid column: its caption, field name, width, position and a checked
 * flag. Each setting is a plain property over a private field.
 */
using Microsoft.VisualBasic;
using System;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace RENBEMEX.Controls
{
	public class FlexGridColumn
	{
		private string fieldName_Renamed;
		private string captionName_Renamed = string.Empty; 
		private int width_Renamed; 
		private int index_Renamed; 
		private bool checked_Renamed; 
		public FlexGridColumn(string caption, string Name, int Width, int Index, bool Checked)
		{
			this.fieldName_Renamed = string.Empty;
			// -1 means "use the default width", so it becomes 75. Any other value, including 0, is
			// kept as given.
			if (Width == -1)
			{
				Width = 75;
			}
			captionName_Renamed = caption;
			this.Width = Width;
			// The field name was first set to empty, and is then replaced by this argument even
			// when it is null.
			this.Name = Name;
			this.Index = Index;
			this.Checked = Checked;
		}


		public string Caption
		{
			get
			{
				return captionName_Renamed;
			}
			set
			{
				captionName_Renamed = value;
			}

		}
		public string Name
		{
			get
			{
				return fieldName_Renamed;
			}
			set
			{
				fieldName_Renamed = value;
			}

		}
		public int Width
		{
			get
			{
				return width_Renamed;
			}
			set
			{
				width_Renamed = value;
			}

		}
		public int Index
		{
			get
			{
				return index_Renamed;
			}
			set
			{
				index_Renamed = value;
			}

		}
		public bool Checked
		{
			get
			{
				return checked_Renamed;
			}
			set
			{
				checked_Renamed = value;
			}

		}
	}
}
