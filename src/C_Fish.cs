/*
 * One pooled fish whose behaviour FixedUpdate picks from me_fishStatus. C_Fishs calls f_Init once
 * and later f_Start, which launches the fish swimming (go). C_Game calls f_Click on a tap, which
 * shows m_fishTab, disables the collider and grows the fish (press1, then press2). On release
 * C_Game calls f_ClickUp, which sends the fish off at 3.4 times speed while it drops bubbles
 * (press3). Once the fish leaves the bounds it is handed back to C_Fishs and hidden.
 */
using System.Collections.Generic;
using UnityEngine;

public class C_Fish : MonoBehaviour
{
	#region variables
	public List<Sprite> ml_fish = new List<Sprite>();

	public SpriteRenderer m_spRen;

	public float m_timeStep;

	public Sprite m_fishTab;

	private int m_index;

	private float m_timeCur;

	public float m_scalePress;

	[HideInInspector]
	public C_Enums.FishStatus me_fishStatus;

	[HideInInspector]
	public Transform m_trans;

	private Vector3 m_forward;

	private C_Fishs mc_fishs;

	/// <summary>
	/// The m_bulka respaunt.
	/// </summary>
	private float m_bulkaRespaunt;
	#endregion

	#region Unity
	private void FixedUpdate()
	{
		if(me_fishStatus == C_Enums.FishStatus.go)
		{
			m_trans.Translate(m_forward * Time.deltaTime);
			f_NextSprite();
		}
		else if(me_fishStatus == C_Enums.FishStatus.press1)
		{
			// Grows toward m_scalePress at 0.55 per second, a fish that swims right staying mirrored, then
			// holds in press2. Converting to Vector2 ignores z.
			Vector3 _scalePress = new Vector3(Mathf.Sign(m_trans.localScale.x) * m_scalePress, m_scalePress, m_scalePress);
			if(Vector2.Distance(m_trans.localScale, _scalePress) > 0)
			{
				m_trans.localScale = Vector3.MoveTowards(m_trans.localScale, _scalePress, Time.deltaTime * .55f);
			}
			else
			{
				me_fishStatus = C_Enums.FishStatus.press2;
			}
		}
		else if(me_fishStatus == C_Enums.FishStatus.press3)
		{
			m_trans.Translate(m_forward * Time.deltaTime * 3.4f);
			f_NextSprite();
			// Bubble countdown: once it drops below zero it resets to 0.021–0.089 seconds and one
			// bubble spawns at the fish's position with z reduced by 1.
			if(m_bulkaRespaunt < 0)
			{
				m_bulkaRespaunt = Random.Range(.021f, .089f);
				mc_fishs.f_CreateBulka(transform.position - new Vector3(0, 0, 1f));
			}
			m_bulkaRespaunt -= Time.deltaTime;
		}

		// Bounds are an x beyond the spawn distance m_startPos on either side or a y beyond ±1.34.
		// f_FishReturn moves the fish back to the idle list before it is hidden.
		if(Mathf.Abs(m_trans.position.x) > Mathf.Abs(mc_fishs.m_startPos) || Mathf.Abs(m_trans.position.y) > 1.34f)
		{
			mc_fishs.f_FishReturn(name);
			gameObject.SetActive(false);
		}
	}
	#endregion

	#region functions
	/// <summary>
	/// Init the specified _fishs.
	/// </summary>
	/// <param name="_fishs">_fishs.</param>
	public void f_Init(C_Fishs _fishs)
	{
		// The fish starts hidden and only f_Start activates it. m_trans must be cached here
		// because f_Start and FixedUpdate use it.
		gameObject.SetActive(false);
		mc_fishs = _fishs;
		m_trans = transform;
	}

	/// <summary>
	/// Start the specified _x and _y.
	/// </summary>
	/// <param name="_x">_x.</param>
	/// <param name="_y">_y.</param>
	public C_Fish f_Start(float _x, float _y)
	{
		GetComponent<BoxCollider>().enabled = true;
		m_trans.rotation = Quaternion.Euler(m_trans.rotation.x, m_trans.rotation.y, 0);

		// A fish placed at negative x swims right and is mirrored with an x scale of -1. Otherwise
		// it swims left unmirrored.
		if(_x < 0)
		{
			m_forward = Vector3.right;
			m_trans.localScale = new Vector3(-1f, 1f, 1f);
		}
		else
		{
			m_forward = Vector3.left;
			m_trans.localScale = Vector3.one;
		}
		me_fishStatus = C_Enums.FishStatus.go;
		m_trans.position = new Vector3(_x, _y, m_trans.position.z);
		gameObject.SetActive(true);

		return this;
	}

	private void f_NextSprite()
	{
		m_timeCur += Time.deltaTime;
		// Same cycle as the algae: leftover time carries over and the index wraps to 0 after the
		// last sprite.
		if(m_timeCur > m_timeStep)
		{
			m_timeCur -= m_timeStep;
			m_index += 1;
			if(m_index == ml_fish.Count)
			{
				m_index = 0;
			}
			m_spRen.sprite = ml_fish[m_index];
		}
	}

	/// <summary>
	/// Clicks this fish.
	/// </summary>
	public C_Fish f_Click()
	{
		m_spRen.sprite = m_fishTab;
		GetComponent<BoxCollider>().enabled = false;
		me_fishStatus = C_Enums.FishStatus.press1;

		return this;
	}

	/// <summary>
	/// Ons the click up.
	/// </summary>
	public void f_ClickUp(Vector3 _pos)
	{
		m_trans.LookAt(_pos);
		m_trans.rotation = Quaternion.Euler(m_trans.rotation.x, m_trans.rotation.y, Random.Range(0, 360));
		// m_forward stays the same, but Translate works in local space, so the fish now moves
		// along its new random heading.
		me_fishStatus = C_Enums.FishStatus.press3;
	}
	#endregion
}
