// Replacement of the I2 Localization package's ScriptLocalization: a term's text comes from the
// language data Resources/I2Languages.json (term -> text), loaded through Resources.
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace I2.Loc
{
    public static class ScriptLocalization
    {
        private static Dictionary<string, string> terms;

        /// <summary>
        /// Null for a term the language data does not hold.
        /// </summary>
        public static string Get(string term)
        {
            if (terms == null)
                terms = JsonConvert.DeserializeObject<Dictionary<string, string>>(Resources.Load<TextAsset>("I2Languages").text);

            string text;
            return terms.TryGetValue(term, out text) ? text : null;
        }
    }
}
