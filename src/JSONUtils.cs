/*
 * Parses JSON text into plain string collections with SimpleJSON and saves a JSON array under the
 * app's persistent data path.
 */
using System.Collections.Generic;
using System.IO;
using SimpleJSON;
using UnityEngine;
using UnityEngine.UI;

public static class JSONUtils
{
    public static List<List<string>> GetArrayParamsData(string config)
    {
        // Expects an array of arrays, one inner array per level; each element is cast to its
        // string value.
        var configObject = JSONNode.Parse(config).AsArray;
        var listOfLevels = new List<List<string>>();

        foreach (JSONNode level in configObject)
        {
            var listOfParams = new List<string>();

            foreach (JSONNode param in level.AsArray)
            {
                listOfParams.Add((string)param);
            }

            listOfLevels.Add(listOfParams);
        }

        return listOfLevels;
    }

    public static Dictionary<string, string> GetJSObjectParamsData(string config)
    {
        var dict = new Dictionary<string, string>();

        var cardObject = JSONNode.Parse(config).AsObject;

        foreach(var param in cardObject)
        {
            // ToString gives each value's JSON text, so unlike the string cast above, a string
            // value keeps its quotes and a nested object stays as JSON.
            dict.Add(param.Key, param.Value.ToString());
        }

        return dict;
    }

    public static void SaveJSONConfig(string configName, JSONArray dataArray)
    {
        // Writes the serialized array to persistentDataPath plus "/" plus the name, replacing any
        // existing file.
        File.WriteAllText(Application.persistentDataPath + "/" + configName, dataArray.ToString());
    }
}
