using UnityEngine;

namespace Fabric {
namespace Runtime {

  using System;
  using System.Reflection;
  using global::Fabric.Runtime.Internal;
  
  /// <summary>
  /// Initializes Fabric and the kits reported by the platform implementation.
  /// </summary>
  public class Fabric {
    private static readonly Impl impl;

    static Fabric() {
      impl = Impl.Make();
    }

    /// <summary>
    /// Initializes the Fabric subsystem and then every kit whose initialization method is
    /// listed by the platform implementation as a comma separated list.
    /// </summary>
    public static void Initialize() {
      string kitsList = impl.Initialize();

      if (string.IsNullOrEmpty(kitsList)) {
        return;
      }

      string[] kitMethods = kitsList.Split(new char[] {','});
      foreach (string kitMethod in kitMethods) {
        Initialize(kitMethod);
      }
    }

    internal static void Initialize(string kitMethod) {
      // Each entry must be a type name, a dot, then a static method name; the last dot splits
      // them.
      int index = kitMethod.LastIndexOf('.');
      string kitsClassName = kitMethod.Substring(0, index);
      string kitsMethodName = kitMethod.Substring(index + 1);

      // Without an assembly-qualified name this searches only the calling assembly and mscorlib;
      // an unresolved type skips the kit.
      Type kitsClass = Type.GetType(kitsClassName);
      if (kitsClass == null) {
        return;
      }

      MethodInfo kitsMethod = kitsClass.GetMethod(kitsMethodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
      if (kitsMethod == null) {
        return;
      }

      // Unity objects deriving from ScriptableObject must come from CreateInstance; other types
      // need a parameterless constructor.
      object instance = typeof(ScriptableObject).IsAssignableFrom(kitsClass) ? ScriptableObject.CreateInstance(kitsClass) : Activator.CreateInstance(kitsClass);
      if (instance == null) {
        return;
      }

      // For a static method, Invoke ignores the instance argument.
      kitsMethod.Invoke(instance, new object[0]);
    }
  }
}
}
