namespace SceneMoudle
{
    /// <summary>
    /// Build indexes of the scenes the game loads by name.
    /// </summary>
    public enum SceneType
    {
        MainMenu = 2,
        Competition = 3,
    }
}
