using UnityEngine;

/// <summary>
/// The camera behind the scoreboard between rounds. Each switch between it and the fight camera
/// happens behind the curtain's interlude, at its black middle.
/// </summary>
public class CameraScoreBoard : MonoBehaviour
{
    private Camera _cameraBattle;

    /// <summary>
    /// Adds the component to the scoreboard camera's object and turns that camera off.
    /// </summary>
    public static CameraScoreBoard Build(GameObject cameraScoreBoard, Camera cameraBattle)
    {
        CameraScoreBoard component = cameraScoreBoard.AddComponent<CameraScoreBoard>();
        component._cameraBattle = cameraBattle;
        cameraScoreBoard.SetActive(false);
        return component;
    }

    /// <summary>
    /// From the fight to the scoreboard view.
    /// </summary>
    public void PlayInterlude()
    {
        CurtainDialog.Instance.PlayCompleteInterlude(() => SwitchCamera(true));
    }

    /// <summary>
    /// Back to the fight camera.
    /// </summary>
    public void BattleContinue()
    {
        CurtainDialog.Instance.PlayCompleteInterlude(() => SwitchCamera(false));
    }

    private void SwitchCamera(bool isScoreBoard)
    {
        gameObject.SetActive(isScoreBoard);
        _cameraBattle.gameObject.SetActive(!isScoreBoard);
    }
}
