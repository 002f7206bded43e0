/*
 * Turns key presses into boxing commands for the InputCommond on the same GameObject. U, I, O, P,
 * J and K queue the punches, and L opens the guard on press and closes it on release.
 */
using UnityEngine;

/// <summary>
/// 输入控制器(角色)
/// </summary>
public class Player2Control : MonoBehaviour {

	/// <summary>
	/// 输入指令
	/// </summary>
	private InputCommond _inputCommond;
	
	void Awake() {
		// Fetched once. If the object has no InputCommond it stays null, and Update then queues
		// nothing.
		_inputCommond = transform.GetComponent<InputCommond>();
	}
	
	void Update() {

		if (_inputCommond != null) {
			if (Input.GetKeyDown(KeyCode.U)) {
				_inputCommond.AddInputCommond(CommondType.CrossLeft);
			}
			if (Input.GetKeyDown(KeyCode.I)) {
				_inputCommond.AddInputCommond(CommondType.CrossRight);
			}
			if (Input.GetKeyDown(KeyCode.O)) {
				_inputCommond.AddInputCommond(CommondType.HookLeft);
			}
			if (Input.GetKeyDown(KeyCode.P)) {
				_inputCommond.AddInputCommond(CommondType.HookRight);
			}
			if (Input.GetKeyDown(KeyCode.J)) {
				_inputCommond.AddInputCommond(CommondType.UpHookLeft);
			}
			if (Input.GetKeyDown(KeyCode.K)) {
				_inputCommond.AddInputCommond(CommondType.UpHookRight);
			}
			if (Input.GetKeyDown(KeyCode.L)) {
				_inputCommond.AddInputCommond(CommondType.GuardOpen);
			} else if (Input.GetKeyUp(KeyCode.L)) {
				_inputCommond.AddInputCommond(CommondType.GuardClose);
			}
		}
	}
}
