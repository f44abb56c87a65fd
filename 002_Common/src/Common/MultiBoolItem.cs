/*
 * Holds a mutable name paired with a boolean flag and renders the pair as text.
 */
namespace Common
{
	public class MultiBoolItem
	{
		private string _name;
		private bool _value;

		public MultiBoolItem(string name, bool value)
		{
			_name = name;
			_value = value;
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public bool Value
		{
			get { return _value; }
			set { _value = value; }
		}

		public override string ToString()
		{
			// Produces text such as "Debug = True", because bool.ToString is capitalised.
			return _name + " " + "=" + " " + _value.ToString();
		}
	}
}
