using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// What scenes 0, 2 and 3 hold, registered with the Unity stand-in as their scene files would
/// build them. The start and the tests use it.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Host.RegisterScene(0, () => Script<FirstIn>(s => s.LorroFenSpashImg = new GameObject("LorroFenSpashImg")));
        Host.RegisterScene(2, () =>
        {
            new GameObject("EventSystem").AddComponent<EventSystem>();
            Script<MainMenuStartIn>(s =>
            {
                s.BoxerMainPos = new GameObject("BoxerMainPos").transform;
                s.BoxerBluePos = new GameObject("BoxerBluePos").transform;
                s.BoxerRedPos = new GameObject("BoxerRedPos").transform;
                s.CameraMain = new GameObject("CameraMain", typeof(Animation)).AddComponent<Camera>();
                s.CameraReady = new GameObject("CameraReady").AddComponent<Camera>();
            });
        });
        Host.RegisterScene(3, () =>
        {
            new GameObject("EventSystem").AddComponent<EventSystem>();
            Script<CompetitionStartIn>(s =>
            {
                s.BoxerBluePos = new GameObject("BoxerBluePos").transform;
                s.BoxerBluePos.position = new Vector3(0, 0, -0.15f);
                s.BoxerRedPos = new GameObject("BoxerRedPos").transform;
                s.BoxerRedPos.position = new Vector3(0, 0, 0.15f);
                s.CameraMain = new GameObject("CameraMain").AddComponent<Camera>();
                s.CameraBoard = new GameObject("CameraBoard").AddComponent<Camera>();
            });
        });
    }

    // Makes the start script of a scene as the scene file holds it: its public fields are set before its Awake.
    private static void Script<T>(Action<T> fields) where T : MonoBehaviour
    {
        GameObject go = new GameObject(typeof(T).Name);
        go.SetActive(false);
        fields(go.AddComponent<T>());
        go.SetActive(true);
    }
}
