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
		f_Output();
		f_Run(_scene, _commands.Split('\n'));
		Assert.Equal(_printed, f_Output());
	}

	[Fact]
	public void SoundButton_GivesPressFeedback_ThenFlipsAndSavesTheSetting()
	{
		Scene _scene = f_Run(new Scene(true), "down 740 440", "wait 0.1");
		Assert.Equal(0.95f, _scene.mc_menu.mc_audio.m_spRen.transform.localScale.x);
		f_Run(_scene, "wait 0.06", "down 400 240", "wait 0.2");
		string[] _output = f_Output().Split("stopped music");
		Assert.Contains("played button", _output[0]);
		Assert.DoesNotContain("played", _output[1]);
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
		Assert.Equal(_x - Math.Sign(_x), _fish.position.x, 0.01f);
		_scene.f_Run("wait 4");
		Assert.InRange(Math.Abs(_fish.position.x), 2f, 2.42f);
	}
}
