using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace BRARITIA.bll
{
    public class MyConfigClass
    {
        /// <summary>
        /// The four-per-em space that WeChat puts after an @mention.
        /// </summary>
        public static char SpecialSpace = '\u2005';

        /// <summary>
        /// Writes a configuration object to a file as JSON, so that a user can edit it.
        /// </summary>
        public static void save(string path, object obj)
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            Directory.CreateDirectory(dir);
            File.WriteAllText(path, JsonConvert.SerializeObject(obj, Formatting.Indented), Encoding.UTF8);
        }

        /// <summary>
        /// Reads what save wrote; a missing or unreadable file gives a new T.
        /// </summary>
        public static T load<T>(string path) where T : new()
        {
            try
            {
                if (File.Exists(path))
                {
                    T obj = JsonConvert.DeserializeObject<T>(File.ReadAllText(path, Encoding.UTF8));
                    if (obj != null)
                    {
                        return obj;
                    }
                }
            }
            catch (JsonException)
            {
            }
            return new T();
        }
    }
}
