/*
 * Turns key presses into punch, move, dodge and guard commands for the InputCommond on the same
 * GameObject. Every key pressed this frame queues its command in the order checked, so several
 * commands can be queued in one frame. No keys are read while the pointer is over a UI object.
 */
using UnityEngine;

/// <summary>
/// 输入控制器(角色)
/// </summary>
public class PlayerControl : MonoBehaviour {

	/// <summary>
	/// 输入指令
	/// </summary>
	private InputCommond _inputCommond;
	
	void Awake() {
		// Looked up once. If it is absent, the null check in Update makes it queue nothing.
		_inputCommond = transform.GetComponent<InputCommond>();
	}
	
	void Update() {

		// Skips all key handling for the frame while the pointer hovers a UI object, even though
		// keys are not pointer input.
		if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())
		{
			return;
		}
		if (_inputCommond != null) {
			if (Input.GetKeyDown(KeyCode.Q)) {
				_inputCommond.AddInputCommond(CommondType.CrossLeft);
			}
			if (Input.GetKeyDown(KeyCode.W)) {
				_inputCommond.AddInputCommond(CommondType.CrossRight);
			}
			if (Input.GetKeyDown(KeyCode.S)) {
				_inputCommond.AddInputCommond(CommondType.MoveBehind);
			}
			if (Input.GetKeyDown(KeyCode.A)) {
				_inputCommond.AddInputCommond(CommondType.MoveLeft);
			}
			if (Input.GetKeyDown(KeyCode.D)) {
				_inputCommond.AddInputCommond(CommondType.MoveRight);
			}
			if (Input.GetKeyDown(KeyCode.E)) {
				_inputCommond.AddInputCommond(CommondType.HookLeft);
			}
			if (Input.GetKeyDown(KeyCode.R)) {
				_inputCommond.AddInputCommond(CommondType.HookRight);
			}
			if (Input.GetKeyDown(KeyCode.T)) {
				_inputCommond.AddInputCommond(CommondType.UpHookLeft);
			}
			if (Input.GetKeyDown(KeyCode.Y)) {
				_inputCommond.AddInputCommond(CommondType.UpHookRight);
			}
			if (Input.GetKeyDown(KeyCode.X)) {
				_inputCommond.AddInputCommond(CommondType.Dodge);
			}
			// Space holds the guard: press queues GuardOpen and release queues GuardClose. As
			// separate ifs, a press and release in one frame queue both, open first.
			if (Input.GetKeyDown(KeyCode.Space)) {
				_inputCommond.AddInputCommond(CommondType.GuardOpen);
			}
			if (Input.GetKeyUp(KeyCode.Space)) {
				_inputCommond.AddInputCommond(CommondType.GuardClose);
			}
		}
	}
}
