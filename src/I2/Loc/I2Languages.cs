using UnityEngine;
using I2.Loc;
using System.Security.Cryptography;
#if UNITY_EDITOR
using UnityEditor;
#endif

namespace I2.Loc
{
    public struct TranslationRequest
    {
        public string Term;
        public string Text;
        public string LanguageCode;
        public string[] TargetLanguagesCode;
        public string[] Results;
    }



    public enum eTransTag_Plural
    {
        Any,
        Zero,
        One,
        Many
    }
}
