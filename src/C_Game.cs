using UnityEngine;

public class C_Game : MonoBehaviour
{
	#region variables
	public C_Menu mc_menu;

	/// <summary>
	/// The m_fish tab.
	/// </summary>
	[HideInInspector]
	public C_Fish mc_fishTab;
	#endregion

	#region functions
	/// <summary>
	/// Games the start.
	/// </summary>
	public void f_GameStart()
	{
		// Starts the seaweed animation. The game status lets C_Fishs begin spawning.
		mc_menu.mc_algae.s_isWork = true;
		mc_menu.me_gameStatus = C_Enums.GameStatus.game;
	}
	#endregion
}
