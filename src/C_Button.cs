using System.Collections;
using UnityEngine;

public class C_Button : MonoBehaviour
{
	#region variables
	public C_Enums.Buttons me_button;

	private GameObject m_objParent;

	private string m_method;
	#endregion

	#region functions
	/// <summary>
	/// Click the specified _objParent and _method.
	/// </summary>
	/// <param name="_objParent">_objParent.</param>
	/// <param name="_method">_method.</param>
	public void f_Click(GameObject _objParent, string _method)
	{
		m_objParent = _objParent;
		m_method = _method;
		// The coroutine is started by name, so renaming Click stops this call from finding it.
		StartCoroutine("Click");
	}

	/// <summary>
	/// Click this instance.
	/// </summary>
	private IEnumerator Click()
	{
		// Shrinks to 0.95 for 0.13 seconds as press feedback, then restores the scale before
		// sending me_button to m_method.
		transform.localScale = new Vector3(0.95f, 0.95f, 1f);
		yield return new WaitForSeconds(0.13f);
		transform.localScale = Vector3.one;
		m_objParent.SendMessage(m_method, me_button);
	}
	#endregion
}
