/*
 * Platform layer base, where Make returns the Android version and the default Initialize only logs
 * and returns no kits.
 */
namespace Fabric.Runtime.Internal {

  internal class Impl {
    protected const string Name = "Fabric";

    public Impl() { }

    public static Impl Make() {
      return new AndroidImpl();
    }

    public virtual string Initialize() {
      global::Fabric.Internal.Runtime.Utils.Log(Name, "Method Initialize () is unimplemented on this platform");
      return string.Empty;
    }
  }
}
