// Stand-in for SimpleJSON's JSONArray, over System.Text.Json.Nodes.JsonArray.
using System.Text.Json.Nodes;

namespace SimpleJSON
{
	public class JSONArray : JSONNode
	{
		public JSONArray() : base(new JsonArray())
		{
		}

		internal JSONArray(JsonArray arr) : base(arr)
		{
		}
	}
}
