// Stand-in for SimpleJSON's JSONClass (old API name of a JSON object), over System.Text.Json.Nodes.JsonObject.
using System.Text.Json.Nodes;

namespace SimpleJSON
{
	public class JSONClass : JSONNode
	{
		public JSONClass() : base(new JsonObject())
		{
		}

		internal JSONClass(JsonObject obj) : base(obj)
		{
		}
	}
}
