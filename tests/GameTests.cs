using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts with no saved setting, in the scene that the example builds, and reads what the stand-ins print.
/// </summary>
public class GameTests
{
	private readonly StringWriter m_output = new StringWriter();

	public GameTests()
	{
		File.Delete("PlayerPrefs.txt");
		Console.SetOut(m_output);
	}

	private string f_Output()
	{
		string _text = m_output.ToString();
		m_output.GetStringBuilder().Clear();
		return _text;
	}

	#region start
	[Fact]
	public void Start_ReadsTheSavedSoundSetting_AndTheFishPoolWaits()
	{
		Scene _scene = new Scene(true);
		Assert.Equal("started music\n", f_Output());
		Assert.Equal("soundOn", _scene.mc_menu.mc_audio.m_spRen.sprite.name);
		Assert.Empty(UnityEngine.Object.FindObjectsOfType<C_Fish>());
		Assert.Equal(C_Enums.GameStatus.menu, _scene.mc_menu.me_gameStatus);

		PlayerPrefs.SetInt("audio", 0);
		_scene = new Scene(true);
		Assert.Equal("stopped music\n", f_Output());
		Assert.Equal("soundOff", _scene.mc_menu.mc_audio.m_spRen.sprite.name);
	}
	#endregion

	#region interface buttons
	[Theory]
	[InlineData("news", "")]
	[InlineData("push https://example.org/sale Big sale\nnews", "news: Big sale\nscene Push\n")]
	[InlineData("push https://example.org/sale Big sale\naction", "ActionBtn\nopen https://example.org/sale\n")]
	public void NewsAndAction_ReachTheWaitingPush(string _commands, string _printed)
	{
		Scene _scene = new Scene(true);
		f_Output();
		Array.ForEach(_commands.Split('\n'), _scene.f_Run);
		Assert.Equal(_printed, f_Output());
	}

	[Theory]
	[InlineData(true, "analytics: OpenURL LinuxPlayer: MoreGames / Promo / ver_12 / 0")]
	[InlineData(false, "PromoModule: GoogleAnalytics not initialised")]
	public void MoreGames_OpensTheStore_ThenLogs(bool _analytics, string _log)
	{
		Scene _scene = new Scene(_analytics);
		f_Output();
		_scene.f_Run("more");
		Assert.Equal("open market://search?q=pub:ExamplePublisher\n" + _log + "\n", f_Output());
	}
	#endregion
}
