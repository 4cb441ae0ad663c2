// Stand-in for Vuforia: no camera or cloud service; only the members that are called.
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia;

public interface IObjectRecoEventHandler
{
    void OnInitialized(TargetFinder targetFinder);
    void OnInitError(TargetFinder.InitState initError);
    void OnUpdateError(TargetFinder.UpdateState updateError);
    void OnStateChanged(bool scanning);
    void OnNewSearchResult(TargetFinder.TargetSearchResult targetSearchResult);
}

public class CloudRecoBehaviour : MonoBehaviour
{
    public List<IObjectRecoEventHandler> Handlers = new();
    public bool CloudRecoEnabled;

    /// <summary>
    /// Only stores the handler and nothing here calls it, unlike Vuforia, which raises these events
    /// itself.
    /// </summary>
    public void RegisterEventHandler(IObjectRecoEventHandler handler) => Handlers.Add(handler);
}

public class TrackerManager
{
    public static TrackerManager Instance = new();
    ObjectTracker m_ObjectTracker = new();

    public T GetTracker<T>() where T : class => m_ObjectTracker as T;
}

public class ObjectTracker
{
    ImageTargetFinder m_TargetFinder = new();

    public T GetTargetFinder<T>() where T : TargetFinder => m_TargetFinder as T;
}

public class TargetFinder
{
    public enum InitState { NoNetwork }
    public enum UpdateState { NoNetwork }

    public class TargetSearchResult { public string TargetName; }

    public List<GameObject> TrackedTargets = new();

    public MonoBehaviour EnableTracking(TargetSearchResult result, GameObject gameObject)
    {
        TrackedTargets.Add(gameObject);
        return gameObject.GetComponent<ImageTargetBehaviour>();
    }
}

public class ImageTargetFinder : TargetFinder { }

public class ImageTargetBehaviour : MonoBehaviour { }
