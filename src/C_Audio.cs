/*
 * Keeps a sound on/off flag stored in PlayerPrefs under "audio", shows it as an on or off icon,
 * starts or stops the background music to match, and plays one-shot effects only while it is on.
 * Start writes 1 when the key is missing, so sound defaults to on, and then StatusCheck applies
 * the stored value. f_StatusChange flips the stored value and applies it again.
 */
using System.Collections.Generic;
using UnityEngine;

public class C_Audio : MonoBehaviour
{
	#region variables
	public AudioSource au_music;

	public AudioSource au_sound;

	public AudioClip m_clip_But;

	public AudioClip m_clip_Play;

	public AudioClip m_clip_fishTab;

	public List<AudioClip> ml_clip_FishClickUP = new List<AudioClip>();

	public List<AudioClip> ml_clip_FishDrap = new List<AudioClip>();

	public Sprite mp_soundOff;

	public Sprite mp_soundOn;

	public SpriteRenderer m_spRen;

	/// <summary>
	/// Cached copy of the stored flag, so each f_Play_ method checks a field instead of reading
	/// PlayerPrefs.
	/// </summary>
	private bool m_isSound;

	private const string m_PP_AUDIO = "audio";
	#endregion

	#region Unity
	private void Start()
	{
		if(!PlayerPrefs.HasKey(m_PP_AUDIO))
		{
			PlayerPrefs.SetInt(m_PP_AUDIO, 1);
		}
		StatusCheck();
	}
	#endregion

	#region functions
	private void StatusCheck()
	{
		if(PlayerPrefs.GetInt(m_PP_AUDIO) != 0)
		{
			m_spRen.sprite = mp_soundOn;
			m_isSound = true;
			au_music.Play();
		}
		else
		{
			m_spRen.sprite = mp_soundOff;
			m_isSound = false;
			au_music.Stop();
		}
	}

	public void f_StatusChange()
	{
		if(PlayerPrefs.GetInt(m_PP_AUDIO) != 0)
		{
			PlayerPrefs.SetInt(m_PP_AUDIO, 0);
		}
		else
		{
			PlayerPrefs.SetInt(m_PP_AUDIO, 1);
		}
		StatusCheck();	
	}

	public void f_Play_But()
	{
		if(m_isSound)
		{
			au_sound.PlayOneShot(m_clip_But);
		}
	}

	public void f_Play_Play()
	{
		if(m_isSound)
		{
			au_sound.PlayOneShot(m_clip_Play);
		}
	}

	public void f_Play_FishClickUP()
	{
		if(m_isSound)
		{
			// The integer Random.Range excludes its upper bound, so any index from 0 to Count-1
			// can be picked.
			au_sound.PlayOneShot(ml_clip_FishClickUP[Random.Range(0, ml_clip_FishClickUP.Count)]);
		}
	}

	public void f_Play_FishDrap()
	{
		if(m_isSound)
		{
			au_sound.PlayOneShot(ml_clip_FishDrap[Random.Range(0, ml_clip_FishDrap.Count)]);
		}
	}

	public void f_Play_FishTab()
	{
		if(m_isSound)
		{
			au_sound.PlayOneShot(m_clip_fishTab);
		}
	}
	#endregion
}
