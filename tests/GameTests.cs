/*
 * Drives the game end to end: each test feeds text commands to a new Scene, then checks what
 * Console received or what FindObjectsOfType returns. f_Output returns and empties the captured
 * text, so a test can check its output slice by slice. f_TapFish starts the game and waits for a
 * fish in reach before tapping it.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static UnityEngine.Object;

// Each test runs the example's scene with no saved setting, and reads what the stand-ins print.
public class GameTests
{
	private readonly StringWriter m_output = new StringWriter();

	public GameTests()
	{
		// Drops the audio key's file so a setting saved by an earlier test does not carry over.
		File.Delete("PlayerPrefs.audio");
		Console.SetOut(m_output);
	}

	private string f_Output()
	{
		string _text = m_output.ToString();
		m_output.GetStringBuilder().Clear();
		return _text;
	}

	private static Scene f_Run(Scene _scene, params string[] _commands)
	{
		Array.ForEach(_commands, _scene.f_Run);
		return _scene;
	}

	/// <summary>
	/// Taps Play and a fish well inside the screen; returns the fish that the game holds.
	/// </summary>
	private static C_Fish f_TapFish(Scene _scene)
	{
		Transform _t;
		// Pixel (400, 240) is world (0, 0), where the Play button sits.
		_scene.f_Run("down 400 240");
		// Polls in 0.1 s waits until an active fish is within 1.5 of centre, inside the screen's
		// half width of 2 units.
		while((_t = FindObjectsOfType<C_Fish>().Select(_f => _f.transform).FirstOrDefault(_f => Math.Abs(_f.position.x) < 1.5f)) == null)
		{
			_scene.f_Run("wait 0.1");
		}
		// Turns world into pixels at 200 per unit: a fish at (0.5, -0.3) is tapped at (500, 180);
		// one more frame lets the tap register.
		f_Run(_scene, $"down {400 + 200 * _t.position.x} {240 + 200 * _t.position.y}", "wait 0.02");
		return _scene.mc_menu.mc_game.mc_fishTab;
	}

	[Fact]
	public void Start_ReadsTheSavedSoundSetting_AndTheFishPoolWaits()
	{
		Scene _scene = new Scene(true);
		Assert.Equal("soundOn", _scene.mc_menu.mc_audio.m_spRen.sprite.name);
		Assert.Empty(FindObjectsOfType<C_Fish>());
		Assert.Equal(C_Enums.GameStatus.menu, _scene.mc_menu.me_gameStatus);
		PlayerPrefs.SetInt("audio", 0);
		Assert.Equal("soundOff", new Scene(true).mc_menu.mc_audio.m_spRen.sprite.name);
		Assert.Equal("started music\nstopped music\n", f_Output());
	}

	[Theory]
	[InlineData(true, "news", "")]
	[InlineData(true, "push https://example.org/sale Big sale\nnews", "news: Big sale\nscene Push\n")]
	[InlineData(true, "push https://example.org/sale Big sale\naction", "ActionBtn\nopen https://example.org/sale\n")]
	[InlineData(true, "more", "open market://search?q=pub:ExamplePublisher\nanalytics: OpenURL LinuxPlayer: MoreGames / Promo / ver_12 / 0\n")]
	[InlineData(false, "more", "open market://search?q=pub:ExamplePublisher\nPromoModule: GoogleAnalytics not initialised\n")]
	public void InterfaceButtons_ReachThePushAndTheStore(bool _analytics, string _commands, string _printed)
	{
		Scene _scene = new Scene(_analytics);
		// Discards construction output so only what the commands print is compared.
		f_Output();
		f_Run(_scene, _commands.Split('\n'));
		Assert.Equal(_printed, f_Output());
	}

	[Fact]
	public void SoundButton_GivesPressFeedback_ThenFlipsAndSavesTheSetting()
	{
		// Pixel (740, 440) hits the sound button at world (1.7, 1).
		Scene _scene = f_Run(new Scene(true), "down 740 440", "wait 0.1");
		Assert.Equal(0.95f, _scene.mc_menu.mc_audio.m_spRen.transform.localScale.x);
		f_Run(_scene, "wait 0.06", "down 400 240", "wait 0.2");
		// Text before the music stops must have the button sound; after it, no sound plays at all.
		string[] _output = f_Output().Split("stopped music");
		Assert.Contains("played button", _output[0]);
		Assert.DoesNotContain("played", _output[1]);
		// A new scene reads the saved off setting, so the tap turns music back on.
		f_Run(new Scene(true), "down 740 440", "wait 0.2");
		Assert.StartsWith("stopped music\nstarted music\n", f_Output());
	}

	[Fact]
	public void PlayButton_PlaysItsSounds_ThenStartsTheGameAndTheSeaweed()
	{
		Scene _scene = f_Run(new Scene(true), "down 400 240", "wait 0.2");
		Assert.StartsWith("started music\nplayed button\nplayed play\nstatus game\n", f_Output());
		SpriteRenderer _algae = _scene.mc_menu.mc_algae.ml_algaes[0].m_spRen;
		Sprite _sprite = _algae.sprite;
		_scene.f_Run("wait 0.22");
		Assert.NotEqual(_sprite, _algae.sprite);
	}

	[Fact]
	public void Fish_SwimsAcross_ThenComesAgainFromThePool()
	{
		Scene _scene = f_Run(new Scene(true), "down 400 240", "wait 0.2");
		Transform _fish = FindObjectsOfType<C_Fish>().Single().transform;
		float _x = _fish.position.x;
		_scene.f_Run("wait 1");
		// Expects one unit per second toward the other side: from x = 2.2 the fish is at 1.2.
		Assert.Equal(_x - Math.Sign(_x), _fish.position.x, 0.01f);
		_scene.f_Run("wait 4");
		// After four more seconds it is again 2 to 2.42 from centre, just past the screen edge at
		// 2.
		Assert.InRange(Math.Abs(_fish.position.x), 2f, 2.42f);
	}

	[Fact]
	public void TappedFish_ShowsItsTabSprite_AndSwellsInPlace()
	{
		Scene _scene = new Scene(true);
		C_Fish _fish = f_TapFish(_scene);
		Transform _t = _fish.transform;
		Assert.Contains("played fishTab", f_Output());
		Assert.Equal(C_Enums.FishStatus.press1, _fish.me_fishStatus);
		Assert.Equal(_fish.name + "_tab", _fish.m_spRen.sprite.name);
		Assert.False(_fish.GetComponent<BoxCollider>().enabled);
		Vector3 _position = _t.position;
		_scene.f_Run("wait 0.2");
		// Abs because the x scale may be negative; 1 + 0.2 × 0.55 / √3 ≈ 1.0635.
		Assert.Equal(1 + 0.2f * 0.55f / MathF.Sqrt(3), Math.Abs(_t.localScale.x), 0.001f);
		Assert.Equal(_position, _t.position);
		_scene.f_Run("wait 1.1");
		Assert.Equal(C_Enums.FishStatus.press2, _fish.me_fishStatus);
	}

	[Fact]
	public void ReleasedFish_DartsOffInABurstOfBubbles_BackToThePool()
	{
		Scene _scene = new Scene(true);
		Transform _fish = f_TapFish(_scene).transform;
		f_Output();
		f_Run(_scene, "up 400 240", "wait 0.02");
		Assert.StartsWith("played clickUp", f_Output());
		Assert.InRange(FindObjectsOfType<C_Bulka>().Length, 3, 7);
		Vector3 _position = _fish.position;
		_scene.f_Run("wait 0.1");
		Assert.Equal(0.34f, Vector2.Distance(_position, _fish.position), 0.001f);
		Assert.Contains("played drop", f_Output());
		_scene.f_Run("wait 1.5");
		Assert.DoesNotContain(FindObjectsOfType<C_Fish>(), _f => _f.me_fishStatus == C_Enums.FishStatus.press3);
	}

	[Fact]
	public void Bubbles_RiseAndFade_ThenAreDestroyed()
	{
		Scene _scene = new Scene(true);
		f_TapFish(_scene);
		f_Run(_scene, "up 400 240", "wait 0.04");
		C_Bulka _bulka = FindObjectsOfType<C_Bulka>()[0];
		float _y = _bulka.transform.position.y, _alpha = _bulka.m_spRen.color.a;
		_scene.f_Run("wait 0.9");
		// Rises 0.55 per second while alpha drops 0.21 per second.
		Assert.Equal(_y + 0.9f * 0.55f, _bulka.transform.position.y, 0.001f);
		Assert.Equal(_alpha - 0.9f * 0.21f, _bulka.m_spRen.color.a, 0.001f);
		_scene.f_Run("wait 0.64");
		// Uses the overloaded ==, which counts a destroyed object as null; Assert.Null would
		// compare the reference itself and fail.
		Assert.True(_bulka == null);
	}
}
