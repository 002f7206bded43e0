using System.Collections.Generic;

/// <summary>
/// Small helpers shared by the managers.
/// </summary>
public class ShareMethodTools
{
    /// <summary>
    /// Inserts item at a random position of list (0..Count), so repeated calls shuffle.
    /// </summary>
    public static void RandInsertToList<T>(List<T> list, T item)
    {
        list.Insert(UnityEngine.Random.Range(0, list.Count + 1), item);
    }
}
