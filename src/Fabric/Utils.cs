/*
 * Writes a message to the Android debug log, with the kit name as the tag.
 */
using UnityEngine;

namespace Fabric {
  namespace Internal {
    namespace Runtime {

      public static class Utils {
        public static void Log(string kit, string message) {
          AndroidJavaClass log = new AndroidJavaClass("android.util.Log");
          log.CallStatic<int>("d", kit, message);
        }
      }
    }
  }
}
