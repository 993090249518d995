// Replacement for the SimpleJSON plug-in's JSONArray: a JSON array, enumerated as its nodes.
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace SimpleJSON
{
    public class JSONArray : JSONNode
    {
        internal JSONArray(JsonArray array) : base(array)
        {
        }

        public IEnumerator<JSONNode> GetEnumerator()
        {
            foreach (var item in (JsonArray)node)
            {
                yield return Wrap(item);
            }
        }
    }
}
