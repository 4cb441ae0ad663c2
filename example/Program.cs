// The start: builds the scene's objects, calls CloudHandler as Unity and Vuforia would, prints the result.
using System;
using UnityEngine;
using Vuforia;

GameObject template = new GameObject("ImageTarget");
Child("PadeyeModel", template);
// Child returns the new object, so the nested calls make Model a grandchild of the template under
// EmptyModel, and the Animator goes on Model.
Child("Model", Child("EmptyModel", template)).AddComponent<Animator>();

GameObject cloud = new GameObject("CloudRecognition");
CloudRecoBehaviour reco = cloud.AddComponent<CloudRecoBehaviour>();
CloudHandler handler = cloud.AddComponent<CloudHandler>();
handler.ImageTargetTemplate = template.AddComponent<ImageTargetBehaviour>();
// Start runs before reco.Handlers is read below, so any handler registered during Start receives
// the events that follow.
handler.Start();

// TrackerManager.Instance holds one tracker with one finder, so the TrackedTargets read below are
// the ones filled through the handlers.
ImageTargetFinder finder = TrackerManager.Instance.GetTracker<ObjectTracker>().GetTargetFinder<ImageTargetFinder>();
foreach (IObjectRecoEventHandler recoHandler in reco.Handlers)
{
    recoHandler.OnInitialized(finder);
    recoHandler.OnStateChanged(true);
    foreach (string name in args)
        recoHandler.OnNewSearchResult(new TargetFinder.TargetSearchResult { TargetName = name });
}

for (int i = 0; i < args.Length; i++)
{
    Console.WriteLine(args[i] + ":");
    // Pairs the i-th name with the i-th tracked target, so targets must be tracked in the order of
    // the search results.
    Print(finder.TrackedTargets[i].transform, "  ");
}
Console.WriteLine("CloudRecoEnabled: " + reco.CloudRecoEnabled);

static GameObject Child(string name, GameObject parent)
{
    GameObject child = new GameObject(name);
    child.transform.parent = parent.transform;
    return child;
}

static void Print(Transform transform, string indent)
{
    Animator animator = transform.GetComponent<Animator>();
    // A model whose Animator was never played prints "plays nothing"; objects without an Animator
    // print just their name.
    Console.WriteLine(indent + transform.gameObject.name + (animator ? " plays " + (animator.state ?? "nothing") : ""));
    foreach (Transform child in transform.children)
        Print(child, indent + "  ");
}
