/*
 * Advances every AlgaeExtra animation in ml_algaes once per frame, but only after s_isWork is set
 * true; until then the algae sprites stay still.
 */
using System.Collections.Generic;
using UnityEngine;

public class C_Algae : MonoBehaviour
{
	#region variables
	private bool m_isWork = false;

	public List<AlgaeExtra> ml_algaes = new List<AlgaeExtra>();
	#endregion

	#region get set
	public bool s_isWork
	{
		get 
		{ 
			return m_isWork;
		}

		set
		{
			m_isWork = value;
		}
	}
	#endregion

	#region Unity
	private void Update()
	{
		if(s_isWork)
		{
			for(int i = 0; i < ml_algaes.Count; i++)
			{
				ml_algaes[i].f_NextSprite();
			}
		}
	}
	#endregion
}
