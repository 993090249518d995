// Replacement for the SimpleJSON plug-in's JSONNode: a parsed JSON value. Parsing is handed on to
// System.Text.Json.
using System.Text.Json.Nodes;

namespace SimpleJSON
{
    public class JSONNode
    {
        protected readonly JsonNode node;

        protected JSONNode(JsonNode node)
        {
            this.node = node;
        }

        public static JSONNode Parse(string text)
        {
            return Wrap(JsonNode.Parse(text));
        }

        internal static JSONNode Wrap(JsonNode node)
        {
            if (node is JsonArray array)
                return new JSONArray(array);
            if (node is JsonObject obj)
                return new JSONObject(obj);

            return new JSONNode(node);
        }

        public JSONArray AsArray
        {
            get { return this as JSONArray; }
        }

        public JSONObject AsObject
        {
            get { return this as JSONObject; }
        }

        /// <summary>
        /// A string's own text without quotes; any other value as JSON text.
        /// </summary>
        public static explicit operator string(JSONNode json)
        {
            if (json == null || json.node == null)
                return null;

            string value;
            return json.node is JsonValue jsonValue && jsonValue.TryGetValue(out value) ? value : json.node.ToJsonString();
        }

        /// <summary>
        /// The value as JSON text, strings in quotes.
        /// </summary>
        public override string ToString()
        {
            return node == null ? "null" : node.ToJsonString();
        }
    }
}
