/*
 * A bubble with a random size that rises at 0.55 units per second and fades by 0.21 alpha per
 * second until it is destroyed after 1 to 1.55 seconds.
 */
using UnityEngine;

public class C_Bulka : MonoBehaviour 
{
	#region variables
	public SpriteRenderer m_spRen;

	private float m_speed = 0.55f;
	#endregion

	#region Unity
	private void Start()
	{
		float _scale = Random.Range(0.64f, 1.13f);
		// The height gets up to ±0.21 more variation than the width, so bubbles come out slightly
		// uneven.
		transform.localScale = new Vector3(_scale, _scale + Random.Range(-0.21f, 0.21f), 1f);
		Destroy(gameObject, Random.Range(1f, 1.55f));
	}

	private void Update()
	{
		transform.Translate(Vector3.up * Time.deltaTime * m_speed);
		m_spRen.color = new Color(m_spRen.color.r, m_spRen.color.g, m_spRen.color.b, m_spRen.color.a - Time.deltaTime * 0.21f);
	}
	#endregion
}
