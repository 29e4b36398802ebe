// Stand-in for SimpleJSON's JSONNode (old API, with JSONClass/JSONData): a thin wrapper over System.Text.Json.Nodes.
using System.Globalization;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace SimpleJSON
{
	public class JSONNode
	{
		static readonly JsonSerializerOptions TextOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		// The wrapped node; null for a missing key or a JSON null.
		internal JsonNode node;

		internal JSONNode(JsonNode node)
		{
			this.node = node;
		}

		public static JSONNode Parse(string aJSON)
		{
			return Wrap(JsonNode.Parse(aJSON));
		}

		// Reading a missing key or index gives an empty node (string null, AsInt 0), as SimpleJSON does.
		public virtual JSONNode this[string aKey]
		{
			get
			{
				JsonNode child = null;
				if (node is JsonObject obj)
				{
					obj.TryGetPropertyValue(aKey, out child);
				}
				return Wrap(child);
			}
			set
			{
				if (node is JsonObject obj)
				{
					obj[aKey] = Detach(value);
				}
			}
		}

		public virtual JSONNode this[int aIndex]
		{
			get
			{
				if (node is JsonArray arr && aIndex >= 0 && aIndex < arr.Count)
				{
					return Wrap(arr[aIndex]);
				}
				return Wrap(null);
			}
		}

		public int Count
		{
			get
			{
				if (node is JsonObject obj)
				{
					return obj.Count;
				}
				if (node is JsonArray arr)
				{
					return arr.Count;
				}
				return 0;
			}
		}

		// A string gives its text, a number or bool its JSON text, a missing node null.
		public virtual string Value
		{
			get
			{
				if (node == null)
				{
					return null;
				}
				if (node is JsonValue v && v.GetValueKind() == JsonValueKind.String)
				{
					return v.GetValue<string>();
				}
				return ToString();
			}
		}

		public int AsInt
		{
			get
			{
				int result;
				return int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : 0;
			}
		}

		public JSONArray AsArray
		{
			get { return this as JSONArray; }
		}

		public JSONClass AsObject
		{
			get { return this as JSONClass; }
		}

		public override string ToString()
		{
			return node == null ? "" : node.ToJsonString(TextOptions);
		}

		public static implicit operator JSONNode(string s)
		{
			return s == null ? null : new JSONData(s);
		}

		public static implicit operator string(JSONNode d)
		{
			return d == null ? null : d.Value;
		}

		internal static JSONNode Wrap(JsonNode n)
		{
			if (n is JsonObject obj)
			{
				return new JSONClass(obj);
			}
			if (n is JsonArray arr)
			{
				return new JSONArray(arr);
			}
			if (n is JsonValue v)
			{
				return new JSONData(v);
			}
			return new JSONNode(null);
		}

		// A node can only have one parent in System.Text.Json: one that already has one is copied.
		static JsonNode Detach(JSONNode value)
		{
			if (value == null || value.node == null)
			{
				return null;
			}
			return value.node.Parent == null ? value.node : value.node.DeepClone();
		}
	}
}
