// Stand-in for the JSONObject library: builds a JSON object field by field, handing the text on to
// System.Text.Json.
using System.Text.Json.Nodes;

public class JSONObject
{
	public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

	readonly JsonObject fields = new JsonObject ();

	public JSONObject () { }

	public JSONObject (Type type) { }

	public void AddField (string name, string value) { fields [name] = value; }

	public void AddField (string name, int value) { fields [name] = value; }

	public override string ToString () { return fields.ToJsonString (); }
}
