/*
 * A thin wrapper that passes JSON text to the Json.NET generic deserializer with its default
 * settings.
 */
using Newtonsoft.Json;

namespace IxteRel
{
    public static class JsonHelp
    {
        public static T DeserializeObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
