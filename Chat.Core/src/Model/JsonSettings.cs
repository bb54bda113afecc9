/*
 * Shared serializer settings that leave out null-valued properties when writing JSON.
 */
using Newtonsoft.Json;
namespace Chat.Core.Model
{
    public class JsonSettings
    {
        public static readonly JsonSerializerSettings DefaultSerializationSettings = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore,
        };
    }
}
