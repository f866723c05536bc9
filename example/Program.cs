// Plays Unity's part: builds the scene of shared/DESIGN.md, steps the frames and hands in the commands typed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using OBTAVEL_Prototype;
using PromoPlugin;
using UnityEngine;
using static UnityEngine.Object;

/// <summary>
/// Builds the scene in code and keeps the menu, push button and store button that commands reach
/// later.
/// </summary>
public class Scene
{
	/// <summary>
	/// Seconds per frame; "wait 0.1" runs Math.Round(0.1 / 0.02) = 5 steps.
	/// </summary>
	private const float m_FRAME = 0.02f;

	public C_Menu mc_menu;

	private PNButton mc_pnButton;

	private OpenPublishserAccount mc_moreGames;

	// Loads the scene and runs its first frame.
	public Scene(bool _analytics)
	{
		// Makes float.Parse and the 0.00 report formats use a dot on any machine locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Marks any earlier scene's objects destroyed, so they take no frames and old references
		// compare equal to null.
		PlayerLoop.Clear();
		// On the 800 by 480 screen this spans x ±2 and y ±1.2: pixel (400, 240) is world (0, 0),
		// with 200 pixels per unit.
		f_Object<Camera>("Main Camera").orthographicSize = 1.2f;
		mc_menu = f_Object<C_Menu>("Menu");
		C_Audio _audio = mc_menu.mc_audio = f_Object<C_Audio>("Audio");
		_audio.au_music = _audio.gameObject.AddComponent<AudioSource>();
		_audio.au_music.clip = f_Clip("music");
		_audio.au_sound = _audio.gameObject.AddComponent<AudioSource>();
		_audio.m_clip_But = f_Clip("button");
		_audio.m_clip_Play = f_Clip("play");
		_audio.m_clip_fishTab = f_Clip("fishTab");
		_audio.ml_clip_FishClickUP = new List<AudioClip> { f_Clip("clickUp0"), f_Clip("clickUp1") };
		_audio.ml_clip_FishDrap = new List<AudioClip> { f_Clip("drop0"), f_Clip("drop1") };
		_audio.mp_soundOn = f_Sprite("soundOn");
		_audio.mp_soundOff = f_Sprite("soundOff");
		f_Button("Play", 0, 0, 0.6f, C_Enums.Buttons.play);
		// World (1.7, 1) is pixel (740, 440).
		_audio.m_spRen = f_Button("Sound", 1.7f, 1f, 0.3f, C_Enums.Buttons.sound).gameObject.AddComponent<SpriteRenderer>();

		mc_menu.mc_algae = f_Object<C_Algae>("Algae");
		for(int i = 0; i < 2; i++)
		{
			AlgaeExtra _algae = new AlgaeExtra { ml_algae = f_Sprites("algae" + i + "_", 3), m_spRen = f_Object<SpriteRenderer>("algae" + i), m_timeStep = 0.2f };
			_algae.m_spRen.sprite = _algae.ml_algae[0];
			mc_menu.mc_algae.ml_algaes.Add(_algae);
		}

		C_Fishs _fishs = f_Object<C_Fishs>("Fishs");
		_fishs.mc_menu = mc_menu;
		C_Bulka _bulka = f_Object<C_Bulka>("Bulka");
		_bulka.m_spRen = _bulka.gameObject.AddComponent<SpriteRenderer>();
		// Kept inactive, the bubble is skipped by frames and searches; Instantiate's active copies
		// get m_spRen pointing at their own renderer.
		_bulka.gameObject.SetActive(false);
		_fishs.m_bulkaOR = _bulka.gameObject;
		for(int i = 0; i < 5; i++)
		{
			// Depth 1.0 to 1.4 decides which overlapping fish a tap hits, lowest z first, and
			// keeps every fish ahead of the buttons at z 5.
			C_Fish _fish = f_Object<C_Fish>("fish" + i, 0, 0, 1f + 0.1f * i);
			_fish.ml_fish = f_Sprites(_fish.name + "_", 3);
			_fish.m_spRen = _fish.gameObject.AddComponent<SpriteRenderer>();
			_fish.m_spRen.sprite = _fish.ml_fish[0];
			_fish.m_fishTab = f_Sprite(_fish.name + "_tab");
			_fish.m_timeStep = 0.1f;
			_fish.m_scalePress = 1.4f;
			_fish.gameObject.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.3f, 1f);
			_fishs.ml_fishs.Add(_fish);
		}

		mc_menu.mc_game = f_Object<C_Game>("Game");
		mc_menu.mc_game.mc_menu = mc_menu;
		mc_menu.mc_game.mc_fishs = _fishs;
		mc_pnButton = f_Object<PNButton>("News and Action");
		mc_moreGames = f_Object<OpenPublishserAccount>("More games");
		f_Object<PromoModule>("Promo").publisher = "ExamplePublisher";
		// Otherwise GoogleAnalytics.Instance stays unset or holds an earlier scene's destroyed
		// object, which compares equal to null.
		if(_analytics)
		{
			f_Object<GoogleAnalytics>("Analytics");
		}
		// Each Awake ran inside AddComponent, before its fields were filled; this step runs Start
		// with all wiring done.
		PlayerLoop.Step(m_FRAME);
	}

	private static T f_Object<T>(string _name, float _x = 0, float _y = 0, float _z = 0) where T : Component, new()
	{
		GameObject _object = new GameObject(_name);
		_object.transform.position = new Vector3(_x, _y, _z);
		return _object.AddComponent<T>();
	}

	private static C_Button f_Button(string _name, float _x, float _y, float _width, C_Enums.Buttons _button)
	{
		C_Button _c = f_Object<C_Button>(_name, _x, _y, 5f);
		_c.me_button = _button;
		_c.gameObject.AddComponent<BoxCollider>().size = new Vector3(_width, 0.3f, 1f);
		return _c;
	}

	private static AudioClip f_Clip(string _name) => new AudioClip { name = _name };

	private static Sprite f_Sprite(string _name) => new Sprite { name = _name };

	private static List<Sprite> f_Sprites(string _name, int _count) => Enumerable.Range(0, _count).Select(i => f_Sprite(_name + i)).ToList();

	// Runs one command of shared/DESIGN.md.
	public void f_Run(string _line)
	{
		// A blank line or an unknown word matches no case and is ignored.
		string[] _words = _line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch(_words.FirstOrDefault())
		{
			case "down":
			case "up":
				Input.mousePosition = new Vector3(float.Parse(_words[1]), float.Parse(_words[2]), 0);
				// Or-ing keeps a down and an up sent before the next wait both set for one frame;
				// Step clears them at its end.
				Input.s_down |= _words[0] == "down";
				Input.s_up |= _words[0] == "up";
				break;
			case "wait":
				for(int i = (int)Math.Round(float.Parse(_words[1]) / m_FRAME); i > 0; i--)
				{
					PlayerLoop.Step(m_FRAME);
				}
				Console.WriteLine("status " + mc_menu.me_gameStatus);
				// Fish on inactive objects are not found and so not reported.
				foreach(C_Fish _fish in FindObjectsOfType<C_Fish>())
				{
					Transform _t = _fish.transform;
					Console.WriteLine($"{_fish.name} {_fish.me_fishStatus} {_t.position.x:0.00} {_t.position.y:0.00} {_t.localScale.x:0.00} {_fish.m_spRen.sprite.name}");
				}
				Console.WriteLine("bubbles " + FindObjectsOfType<C_Bulka>().Length);
				mc_menu.mc_algae.ml_algaes.ForEach(_algae => Console.WriteLine(_algae.m_spRen.name + " " + _algae.m_spRen.sprite.name));
				break;
			case "push":
				// The first word is the link; the rest is joined back with single spaces as the
				// news text.
				ObtavelPushService.Instance.Receive(_words[1], string.Join(" ", _words.Skip(2)));
				break;
			case "news":
				mc_pnButton.NewsBtn();
				break;
			case "action":
				mc_pnButton.ActionBtn();
				break;
			case "more":
				mc_moreGames.Action();
				break;
		}
	}
}

public static class Program
{
	public static void Main(string[] _args)
	{
		// Analytics is on unless --no-analytics is given.
		Scene _scene = new Scene(!_args.Contains("--no-analytics"));
		for(string _line; (_line = Console.ReadLine()) != null;)
		{
			_scene.f_Run(_line);
		}
	}
}
