public enum BattleCameraMode
{
    /// <summary>
    /// Implicit values: Nromal is 0 and the default, Feature is 1.
    /// </summary>
    Nromal,//普通
    Feature,//特写
}
