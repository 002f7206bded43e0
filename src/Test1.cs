using UnityEngine;

public class Test1 : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}

	// Update is called once per frame
	void Update () 
	{
        // Manual test keys: A shows TestDialog, S hides it, D hides every dialog.
        if (Input.GetKeyDown(KeyCode.A))
        {
            BaseDialog<TestDialog>.Instance.Show(true, 0);
        }
        if (Input.GetKeyDown(KeyCode.S))
        {
            BaseDialog<TestDialog>.Instance.Hide();
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            UIManager.Instance.HideAllDialog();
        }
	
	}
}
