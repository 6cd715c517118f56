using Newtonsoft.Json;

namespace BRARITIA.webtool
{
    public class JsonFormat
    {
        /// <summary>
        /// Reads a JSON text into T; on a text that is not T, success is false and the result null.
        /// </summary>
        public static T Str_To_Class<T>(string json, out bool success) where T : class
        {
            try
            {
                T result = JsonConvert.DeserializeObject<T>(json);
                success = result != null;
                return result;
            }
            catch (JsonException)
            {
                success = false;
                return null;
            }
        }
    }

    public class ShortInfo
    {
        public string Url { get; set; }
    }
}
