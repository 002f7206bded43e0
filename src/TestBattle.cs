/*
 * Draws a debug button near the right edge that sets BlueState.CurHp to 1.
 */
using UnityEngine;

public class TestBattle : MonoBehaviour 
{
    void OnGUI()
    {
        if (GUI.Button(new Rect(Screen.width-120,120,100,100),"0xue"))
        {
            CompetitionManager.Instance.BlueState.CurHp = 1;
        }
    }
}
