/*
 * Turns JSON text into an object of the asked type with Newtonsoft.Json.
 */
using Newtonsoft.Json;

namespace Galrinia.Train.Common.Convertor
{
    public static class JsonHelper
    {
        public static T FromJson<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
