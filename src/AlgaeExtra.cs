/*
 * Cycles a SpriteRenderer through a list of sprites, moving one step each time the frame time
 * accumulated since the last change passes m_timeStep.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class AlgaeExtra
{
	#region variables
	public List<Sprite> ml_algae = new List<Sprite>();

	public SpriteRenderer m_spRen;

	public float m_timeStep;

	private int m_index;

	private float m_timeCur;
	#endregion

	#region class functions
	public void f_NextSprite()
	{
		m_timeCur += Time.deltaTime;
		if(m_timeCur > m_timeStep)
		{
			// Subtracting keeps the leftover time, so with a step of 0.1 and 0.13 accumulated,
			// 0.03 counts toward the next change.
			m_timeCur -= m_timeStep;
			m_index += 1;
			if(m_index == ml_algae.Count)
			{
				m_index = 0;
			}
			m_spRen.sprite = ml_algae[m_index];
		}
	}
	#endregion
}
