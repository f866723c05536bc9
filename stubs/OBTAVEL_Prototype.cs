// Stand-in for the push-notification SDK and its scene loader; the example hands in a push with Receive.
using System;
using UnityEngine;

namespace OBTAVEL_Prototype;

public enum Scenes { Push }

public class SceneLoader
{
	public static readonly SceneLoader Instance = new SceneLoader();
	public Scenes? current;

	public void SwitchToScene(Scenes _scene)
	{
		current = _scene;
		Console.WriteLine("scene " + _scene);
	}
}

public class ObtavelPushService : MonoBehaviour
{
	private static ObtavelPushService s_instance;
	private string m_news, m_url;
	public static ObtavelPushService Instance => s_instance != null ? s_instance : s_instance = new GameObject("Push").AddComponent<ObtavelPushService>();

	public void Receive(string _url, string _news)
	{
		m_url = _url;
		m_news = _news;
	}

	public bool PSShowNews(bool _show)
	{
		if(_show && m_news != null)
		{
			Console.WriteLine("news: " + m_news);
		}
		return m_news != null;
	}

	public void PSRunAction()
	{
		if(m_url != null)
		{
			Application.OpenURL(m_url);
		}
	}
}
