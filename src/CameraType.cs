/// <summary>
/// Battle is 0 and the default, Ko is 1. Matches ShakeCameraType member for member.
/// </summary>
public enum CameraType
{
    Battle,//战斗时相机
    Ko,//击倒时相机
}
