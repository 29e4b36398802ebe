// Stand-in for SimpleJSON's JSONData (old API name of a string or number value), over System.Text.Json.Nodes.JsonValue.
using System.Text.Json.Nodes;

namespace SimpleJSON
{
	public class JSONData : JSONNode
	{
		public JSONData(string aData) : base(JsonValue.Create(aData))
		{
		}

		public JSONData(int aData) : base(JsonValue.Create(aData))
		{
		}

		internal JSONData(JsonValue value) : base(value)
		{
		}
	}
}
