/*
 * The Android layer calls a Java initializer class through JNI and returns its comma-separated
 * list of kit methods.
 */
namespace Fabric.Runtime.Internal {
  using UnityEngine;

  internal class AndroidImpl : Impl {
    private static readonly AndroidJavaClass FabricInitializer = new AndroidJavaClass("io.fabric.unity.android.FabricInitializer");

    public AndroidImpl() : base() { }

    public override string Initialize() {
      return FabricInitializer.CallStatic<string>("JNI_InitializeFabric");
    }
  }
}
