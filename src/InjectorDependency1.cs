using UnityEngine;

/// <summary>
/// A dependency for the injector's test scene; it sets itself in the injector on Awake.
/// </summary>
public class InjectorDependency1 : MonoBehaviour
{
    public float piTest = 3.14159f;
    public string colorTest = "red";

    void Awake()
    {
        StationInjector.the.SetObject<InjectorDependency1>(this);
    }

    void OnDestroy()
    {
        StationInjector.the.RemoveObject<InjectorDependency1>();
    }
}
