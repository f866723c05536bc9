/// <summary>
/// The states and buttons that the scripts share.
/// </summary>
public class C_Enums
{
	public enum FishStatus
	{
		go,
		press1,
		press2,
		press3
	}

	public enum GameStatus
	{
		menu,
		game
	}

	public enum Buttons
	{
		play,
		sound
	}
}
