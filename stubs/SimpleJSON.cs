// Stand-in for the SimpleJSON library: reads JSON text into nodes, handing the parsing on to
// System.Text.Json. A missing key or index gives an empty node.
using System.Text.Json;
using System.Text.Json.Nodes;

namespace SimpleJSON
{
	public class JSONNode
	{
		readonly JsonNode node;

		internal JSONNode (JsonNode node) { this.node = node; }

		public JSONNode this [string key] { get { return new JSONNode (node is JsonObject o && o.TryGetPropertyValue (key, out JsonNode v) ? v : null); } }

		public JSONNode this [int index] { get { return new JSONNode (node is JsonArray a && index >= 0 && index < a.Count ? a [index] : null); } }

		public int Count { get { return node is JsonArray a ? a.Count : node is JsonObject o ? o.Count : 0; } }

		public string Value {
			get {
				if (node == null) return "";
				return node is JsonValue v && v.TryGetValue (out string s) ? s : node.ToJsonString ();
			}
		}

		public bool AsBool { get { return bool.TryParse (Value, out bool b) ? b : Value != "" && Value != "0"; } }

		public static implicit operator string (JSONNode n) { return n.Value; }
	}

	public static class JSON
	{
		public static JSONNode Parse (string text)
		{
			try {
				return new JSONNode (JsonNode.Parse (text));
			} catch (JsonException) {
				return new JSONNode (null);
			}
		}
	}
}
