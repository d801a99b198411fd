/// <summary>
/// Holds one integer constant, Singleplayer, with the value 2.
/// </summary>
public class GameMode
{
	public const int Singleplayer = 2 ;
}
