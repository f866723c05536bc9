/*
 * Spawns pooled fish while the menu reports the game status. ml_fishs holds idle fish and
 * ml_fishsActions holds active ones. Update moves a random idle fish into the active list every
 * 0.55–0.89 seconds, and f_FishReturn moves it back by name. Also spawns bubbles for fish.
 */
using System.Collections.Generic;
using UnityEngine;

public class C_Fishs : MonoBehaviour
{
	#region variables
	public C_Menu mc_menu;

	public GameObject m_bulkaOR;

	/// <summary>
	/// The m_start position.
	/// </summary>
	[HideInInspector]
	public float m_startPos;

	/// <summary>
	/// The m_time step re start.
	/// </summary>
	private float m_timeStepReStart;

	private int m_rndIndex;

	public List<C_Fish> ml_fishs = new List<C_Fish>();

	private List<C_Fish> ml_fishsActions = new List<C_Fish>();
	#endregion

	#region Unity
	private void Start()
	{
		// World x of the screen's bottom-left corner, pushed 21% further out. Fish start at plus
		// or minus this value and are returned once they pass it.
		m_startPos = Camera.main.ScreenToWorldPoint(Vector3.zero).x * 1.21f;

		for(int i = 0; i < ml_fishs.Count; i++)
		{
			ml_fishs[i].f_Init(this);
		}
	}

	private void Update()
	{
		if(mc_menu.me_gameStatus == C_Enums.GameStatus.game)
		{
			m_timeStepReStart -= Time.deltaTime;
			if(m_timeStepReStart < 0 && ml_fishs.Count > 0)
			{
				m_timeStepReStart = Random.Range(.55f, .89f);
				// The integer Random.Range(0, 2) yields 0 or 1, so each side is picked with equal
				// chance.
				float _x = (Random.Range(0, 2) == 0) ? -m_startPos : m_startPos;
				float _y = Random.Range(-.89f, .8f);
				m_rndIndex = Random.Range(0, ml_fishs.Count);
				ml_fishsActions.Add(ml_fishs[m_rndIndex].f_Start(_x, _y));
				ml_fishs.RemoveAt(m_rndIndex);
			}
		}
	}

	#endregion

	#region functions
	/// <summary>
	/// Fishs the return.
	/// </summary>
	/// <param name="_name">_name.</param>
	public void f_FishReturn(string _name)
	{
		for(int i = 0; i < ml_fishsActions.Count; i++)
		{
			if(ml_fishsActions[i].name == _name)
			{
				ml_fishs.Add(ml_fishsActions[i]);
				ml_fishsActions.RemoveAt(i);
			}
		}
	}

	/// <summary>
	/// Creates the bulka.
	/// </summary>
	public void f_CreateBulka(Vector3 _pos)
	{
		Instantiate(m_bulkaOR, _pos, Quaternion.identity);
		mc_menu.mc_audio.f_Play_FishDrap();
	}

	/// <summary>
	/// Creates the bulkas.
	/// </summary>
	/// <param name="_pos">_pos.</param>
	public void f_CreateBulkas(Vector3 _pos)
	{
		// Gives 3 to 7 bubbles, since the upper bound is exclusive, each scattered around _pos and
		// shifted 5 in z.
		int _rnd = Random.Range(3, 8);
		do
		{
			Instantiate(m_bulkaOR, _pos + new Vector3(Random.Range(-.44f, .44f), Random.Range(-.44f, .34f), 5f), Quaternion.identity);
			_rnd--;
		}
		while(_rnd > 0);
	}
	#endregion
}
