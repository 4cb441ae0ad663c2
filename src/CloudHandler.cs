using UnityEngine;
using Vuforia;

/// <summary>
/// Each recognition clones ImageTargetTemplate and hands it to the finder for tracking.
/// </summary>
public class CloudHandler : MonoBehaviour, IObjectRecoEventHandler
{
    private CloudRecoBehaviour behaviour;
    private bool isScanning;

    private string targetMetadata = "";

    ObjectTracker mImageTracker;

    GameObject dragon;
    GameObject teapot;

    public ImageTargetBehaviour ImageTargetTemplate;     // Can be set in editor.

    TargetFinder m_TargetFinder;

    // Use this for initialization
    public void Start()
    {
        // cache the CloudRecoBehaviour when this Monobehaviour instantiated
        behaviour = GetComponent<CloudRecoBehaviour>();
        // record this handler as a event handler of the CloudRecoBehaviour
        if (behaviour)
            behaviour.RegisterEventHandler(this);
    }//Start

    // Called when Target instantiated
    public void OnInitialized(TargetFinder targetFinder)
    {
        mImageTracker = TrackerManager.Instance.GetTracker<ObjectTracker>();
        // The finder is cached here and used in OnNewSearchResult, so results must not arrive
        // before this runs.
        m_TargetFinder = mImageTracker.GetTargetFinder<ImageTargetFinder>();

        Debug.Log("CloudReco Init!");
    }

    // Called when TargetFinder experienced error when instantiate
    public void OnInitError(TargetFinder.InitState initError)
    {
        Debug.Log("CloudReco Init Error! : " + initError.ToString());
    }

    // Called when TargetFinder experienced error when updating
    public void OnUpdateError(TargetFinder.UpdateState updateError)
    {
        Debug.Log("CloudReco Update Error! : " + updateError.ToString());
    }

    // Called when TargetFinder is in state: "Scanning", "Idle", or Updates.
    public void OnStateChanged(bool scanning)
    {
        // Stored but not read anywhere in this class.
        isScanning = scanning;
    }


    // Here we handle a cloud target recognition event
    public void OnNewSearchResult(TargetFinder.TargetSearchResult targetSearchResult)
    {
        // Instantiate new model
        GameObject newImageTarget = Instantiate(ImageTargetTemplate.gameObject);
        GameObject augmentationObject = null;
        if (augmentationObject != null)
        {
            augmentationObject.transform.parent = newImageTarget.transform;
        }

        TrackerManager.Instance.GetTracker<ObjectTracker>();

        //EnableTracking will create a TrackableBehaviour game object for us, we need to put our augmentations as a child of this new game object
        ImageTargetBehaviour imageTargetBehaviour = (ImageTargetBehaviour)m_TargetFinder.EnableTracking(targetSearchResult, newImageTarget);

        // Change appearance and animation according to the target's name
        // Matches exactly "Front" or "Back"; any other name keeps both child models and plays no
        // animation.
        switch (imageTargetBehaviour != null ? targetSearchResult.TargetName : null)
        {
            case "Front":
                // Find returns null if the template has no child with this name, so .gameObject
                // throws before tracking settles.
                Destroy(imageTargetBehaviour.gameObject.transform.Find("EmptyModel").gameObject);
                break;
            case "Back":
                // Removing the other model leaves only EmptyModel on a back target.
                Destroy(imageTargetBehaviour.gameObject.transform.Find("PadeyeModel").gameObject);
                Animator[] animators = imageTargetBehaviour.gameObject.transform.Find("EmptyModel").gameObject.GetComponentsInChildren<Animator>();
                for (int i = 0; i < animators.Length; i++)
                {
                    // Layer -1 with normalized time 0 restarts "Take 001" from its first frame on
                    // every animator under the model.
                    animators[i].Play("Take 001", -1, 0f);
                }
                break;
        }

        if (imageTargetBehaviour != null)
        {
            behaviour.CloudRecoEnabled = false;
        }
        // Runs whether or not tracking succeeded, so scanning always resumes after a result.
        behaviour.CloudRecoEnabled = true;
    }//OnNewSearchResult

    void OnGUI()
    {
    }
}
