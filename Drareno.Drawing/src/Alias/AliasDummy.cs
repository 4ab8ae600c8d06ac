namespace Drareno.Alias {
	/// <summary>
	/// A plain alias leaf that carries a value under an id and a key, e.g. a report value
	/// handed on to the page's aliases.
	/// </summary>
	public class AliasDummy : IAliasLeaf {

		private string _id;
		private string _key;
		private object _value;

		public AliasDummy() {
		}

		public AliasDummy(string id, string key, object value) {
			_id = id;
			_key = key;
			_value = value;
		}

		public string AliasId {
			get { return _id; }
			set { _id = value; }
		}

		public string AliasKey {
			get { return _key; }
			set { _key = value; }
		}

		public object AliasValue {
			get { return _value; }
			set { _value = value; }
		}
	}
}
