// Replacement for the SimpleJSON plug-in's JSONObject: a JSON object, enumerated as key and node pairs.
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace SimpleJSON
{
    public class JSONObject : JSONNode
    {
        internal JSONObject(JsonObject obj) : base(obj)
        {
        }

        public IEnumerator<KeyValuePair<string, JSONNode>> GetEnumerator()
        {
            foreach (var pair in (JsonObject)node)
            {
                yield return new KeyValuePair<string, JSONNode>(pair.Key, Wrap(pair.Value));
            }
        }
    }
}
