/*
 * Turns left clicks on C_Button colliders into menu actions: Update raycasts from the main camera,
 * plays the button sound and passes the button a callback, and f_ButtonClick starts the game or
 * toggles sound.
 */
using UnityEngine;

public class C_Menu : MonoBehaviour
{
	#region variables
	[HideInInspector]
	public C_Enums.GameStatus me_gameStatus;

	public C_Audio mc_audio;

	public C_Algae mc_algae;

	public C_Game mc_game;
	#endregion

	#region Unity
	private void Update()
	{
		// The button answers through f_ButtonClick after its press feedback.
		RaycastHit _hit;
		// Camera.main needs a camera tagged MainCamera, and buttons need colliders for the ray to
		// hit them.
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out _hit))
		{
			C_Button _button = _hit.collider.GetComponent<C_Button>();
			if(_button != null)
			{
				mc_audio.f_Play_But();
				// The string must stay equal to the name of f_ButtonClick.
				_button.f_Click(gameObject, "f_ButtonClick");
			}
		}
	}
	#endregion

	#region functions
	/// <summary>
	/// Runs the button that C_Button sends back.
	/// </summary>
	private void f_ButtonClick(C_Enums.Buttons _button)
	{
		if(_button == C_Enums.Buttons.play)
		{
			mc_audio.f_Play_Play();
			mc_game.f_GameStart();
		}
		else if(_button == C_Enums.Buttons.sound)
		{
			mc_audio.f_StatusChange();
		}
	}
	#endregion
}
