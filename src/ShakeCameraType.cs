public enum ShakeCameraType
{
    /// <summary>
    /// Same members in the same order as CameraType, so values line up: Battle 0, KO 1.
    /// </summary>
    Battle,//战斗相机
    KO,//击倒相机
}
