using UnityEngine;

/// <summary>
/// 引导人物
/// </summary>
public class GuideCoordinator : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
