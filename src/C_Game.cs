using UnityEngine;

public class C_Game : MonoBehaviour
{
	#region variables
	public C_Menu mc_menu;

	public C_Fishs mc_fishs;

	/// <summary>
	/// The m_fish tab.
	/// </summary>
	[HideInInspector]
	public C_Fish mc_fishTab;
	#endregion

	#region Unity
	private void Update()
	{
		if(mc_menu.me_gameStatus == C_Enums.GameStatus.game)
		{
			// A tap swells the fish under it; the release sends it off.
			RaycastHit _hit;
			if(Input.GetMouseButtonDown(0) && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out _hit) && _hit.collider.GetComponent<C_Fish>() != null)
			{
				mc_fishTab = _hit.collider.GetComponent<C_Fish>().f_Click();
				mc_menu.mc_audio.f_Play_FishTab();
			}
			else if(Input.GetMouseButtonUp(0) && mc_fishTab != null)
			{
				mc_fishTab.f_ClickUp(Camera.main.ScreenToWorldPoint(Input.mousePosition));
				mc_menu.mc_audio.f_Play_FishClickUP();
				mc_fishs.f_CreateBulkas(mc_fishTab.m_trans.position);
				mc_fishTab = null;
			}
		}
	}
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
