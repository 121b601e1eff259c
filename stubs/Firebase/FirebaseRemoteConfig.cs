// Small working replacement of Firebase Remote Config. The "server" is the JSON file named by the
// environment variable REMOTE_CONFIG_FILE: an object of key -> value, where a value that is itself
// an object or an array is served as its JSON text. Without that file the fetch faults, as a fetch
// with no network does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Firebase.RemoteConfig
{
    public class ConfigSettings
    {
        public bool IsDeveloperMode { get; set; }
    }

    public class ConfigValue
    {
        private readonly string value;

        internal ConfigValue(string value)
        {
            this.value = value;
        }

        public string StringValue
        {
            get { return value; }
        }
    }

    public static class FirebaseRemoteConfig
    {
        private static IDictionary<string, object> defaults = new Dictionary<string, object>();
        private static Dictionary<string, string> fetched;
        private static Dictionary<string, string> activated = new Dictionary<string, string>();

        public static ConfigSettings Settings { get; set; } = new ConfigSettings();

        public static void SetDefaults(IDictionary<string, object> defaultValues)
        {
            defaults = defaultValues;
        }

        /// <summary>
        /// Reads the server file in the background, as a fetch goes over the network; its values
        /// take effect on ActivateFetched.
        /// </summary>
        public static Task FetchAsync(TimeSpan cacheExpiration)
        {
            return Task.Run(() =>
            {
                string json = File.ReadAllText(Environment.GetEnvironmentVariable("REMOTE_CONFIG_FILE"));
                fetched = JObject.Parse(json).Properties().ToDictionary(property => property.Name, property => ServedText(property.Value));
            });
        }

        public static bool ActivateFetched()
        {
            if (fetched == null)
                return false;

            activated = fetched;
            fetched = null;
            return true;
        }

        /// <summary>
        /// The activated value, else the default, else an empty value.
        /// </summary>
        public static ConfigValue GetValue(string key)
        {
            string value;
            object defaultValue;

            if (activated.TryGetValue(key, out value))
                return new ConfigValue(value);

            if (defaults.TryGetValue(key, out defaultValue))
                return new ConfigValue(Convert.ToString(defaultValue));

            return new ConfigValue(string.Empty);
        }

        public static IEnumerable<string> GetKeysByPrefix(string prefix)
        {
            return activated.Keys.Where(key => key.StartsWith(prefix, StringComparison.Ordinal)).ToList();
        }

        private static string ServedText(JToken value)
        {
            if (value.Type == JTokenType.Object || value.Type == JTokenType.Array)
                return value.ToString(Formatting.None);

            return Convert.ToString(((JValue)value).Value, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
