/*
 * Runs Fabric initialization when this component wakes, which starts the platform layer and then
 * each kit it reports.
 */
using UnityEngine;

namespace Fabric
{
  namespace Internal
  {
    using UnityEngine;
    using System.Xml.Serialization;
    using Fabric.Internal.Runtime;

    /// <summary>
    /// Fabric init.
    /// </summary>
    public class FabricInit : MonoBehaviour
    {
      void Awake()
      {
        global::Fabric.Runtime.Fabric.Initialize();
      }
    }
  }
}
