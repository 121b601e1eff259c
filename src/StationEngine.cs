using UnityEngine;

/// <summary>
/// The framework's engine object: it sets itself in the injector, starts its remote config
/// retriever and gives it TIME_OUT when it is still initializing after initializationTimeOut
/// seconds.
/// </summary>
public partial class StationEngine : MonoBehaviour
{
    public enum ComponentStatus
    {
        INITIALIZING,
        INITIALIZED,
        ERROR,
        TIME_OUT
    }

    public float initializationTimeOut = 10f;

    StationEngineRemoteConfigRetriever remoteConfigRetriever;
    float initializationTime;

    void Awake()
    {
        StationInjector.the.SetObject<StationEngine>(this);
    }

    void Start()
    {
        remoteConfigRetriever = GetComponent<StationEngineRemoteConfigRetriever>();

        // An engine object without a retriever (a scene that needs no balance) starts nothing.
        if (remoteConfigRetriever != null)
            remoteConfigRetriever.Initialize(this);
    }

    void Update()
    {
        initializationTime += Time.deltaTime;

        if (remoteConfigRetriever != null && initializationTime >= initializationTimeOut && remoteConfigRetriever.status == ComponentStatus.INITIALIZING)
            remoteConfigRetriever.status = ComponentStatus.TIME_OUT;
    }

    void OnDestroy()
    {
        StationInjector.the.RemoveObject<StationEngine>();
    }
}
