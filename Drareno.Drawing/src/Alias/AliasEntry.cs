using System.ComponentModel;

namespace Drareno.Alias {
	/// <summary>
	/// One alias key with its value and its describing fields, as listed and edited in the alias
	/// editor and kept in alias files (AliasEntry[]).
	/// <para/>
	/// AliasEntryConverter shows only the properties whose Category is "1", "2", ..., in that
	/// order.
	/// </summary>
	[TypeConverter(typeof(Design.AliasEntryConverter))]
	public class AliasEntry : IAliasLeaf {

		private string _key;
		private object _value;
		private string _comment = "";
		private string _source = "";
		private string _descriptor = "";
		private int _width;
		private int _precision;

		public AliasEntry() {
		}

		public AliasEntry(string key, object value) {
			_key = key;
			_value = value;
		}

		[Browsable(false)]
		public string AliasId {
			get { return "AliasEntry"; }
		}

		[Category("1")]
		public string AliasKey {
			get { return _key; }
			set { _key = value; }
		}

		[Category("2")]
		public object AliasValue {
			get { return _value; }
			set { _value = value; }
		}

		/// <summary>
		/// Never null, since callers read Length.
		/// </summary>
		[Category("3")]
		public string Comment {
			get { return _comment; }
			set { _comment = value != null ? value : ""; }
		}

		[Category("4")]
		public string Source {
			get { return _source; }
			set { _source = value != null ? value : ""; }
		}

		[Category("5")]
		public string Descriptor {
			get { return _descriptor; }
			set { _descriptor = value != null ? value : ""; }
		}

		[Category("6")]
		public int Width {
			get { return _width; }
			set { _width = value; }
		}

		[Category("7")]
		public int Precision {
			get { return _precision; }
			set { _precision = value; }
		}
	}
}
