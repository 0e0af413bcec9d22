/// <summary>
/// A plain record of a level name, a user name and a play count.
/// </summary>
public class LVO
{
	public string levelname;
	public string uname;
	public int played;
}
