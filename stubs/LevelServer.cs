// Stand-in for the game's level server: keeps uploaded levels in memory under new random codes.
using System.Collections.Generic;

public static class LevelServer
{
	const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
	static Dictionary<string, string> levels = new Dictionary<string, string>();
	static System.Random random = new System.Random();

	public static string Upload(string data)
	{
		string code;
		do
		{
			char[] c = new char[6];
			for (int i = 0; i < c.Length; i++)
				c[i] = chars[random.Next(chars.Length)];
			code = new string(c);
		}
		while (levels.ContainsKey(code));
		levels[code] = data;
		return code;
	}

	public static string Download(string code)
	{
		string data;
		if (levels.TryGetValue(code, out data))
			return data;
		return null;
	}
}
