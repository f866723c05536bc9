using UnityEngine;

public class C_Menu : MonoBehaviour
{
	#region variables
	[HideInInspector]
	public C_Enums.GameStatus me_gameStatus;

	public C_Audio mc_audio;

	public C_Algae mc_algae;
	#endregion
}
