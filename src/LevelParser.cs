/*
 * Saves and loads player-made levels as text through LevelServer. saveToServer uploads the
 * children of levelHolder and gets back a code. getLevelDataAt downloads the text by its code and
 * instantiates each line's prefab from Resources under levelHolder. Both methods record level
 * names in PlayerPrefs.
 */
using UnityEngine;
using System.Globalization;
using System.Text;

public class LevelParser : MonoBehaviour
{
	public static LevelParser mee;
	public GameObject loadingscreen;
	public Transform levelHolder;

	void Awake()
	{
		mee = this;
	}

	public void saveToServer(bool b)
	{
		// One line per object: "prefab,x,y,z".
		StringBuilder data = new StringBuilder();
		foreach (Transform child in levelHolder)
		{
			string prefab = child.name;
			// Removing the "(Clone)" suffix that Instantiate adds keeps the name equal to the
			// Resources path loaded back later. For example, Rock(Clone) at (40, 0, 0) is saved as
			// "Rock,40,0,0".
			if (prefab.EndsWith("(Clone)"))
				prefab = prefab.Substring(0, prefab.Length - "(Clone)".Length);
			Vector3 p = child.position;
			// The invariant culture keeps '.' as the decimal mark, so a number never contains the
			// ',' that separates the fields.
			data.Append(prefab).Append(',')
				.Append(p.x.ToString(CultureInfo.InvariantCulture)).Append(',')
				.Append(p.y.ToString(CultureInfo.InvariantCulture)).Append(',')
				.Append(p.z.ToString(CultureInfo.InvariantCulture)).Append('\n');
		}
		string code = LevelServer.Upload(data.ToString());
		if (b)
			AddToList("createulevels", code);
		else
			LevelEditorController.instance.ShowPublish(code);
	}

	public void getLevelDataAt(string name, bool b)
	{
		string data = LevelServer.Download(name);
		// An unknown code loads nothing and adds nothing to any list.
		if (data == null)
			return;
		foreach (string line in data.Split(new char[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries))
		{
			string[] parts = line.Split(',');
			Vector3 pos = new Vector3(float.Parse(parts[1], CultureInfo.InvariantCulture), float.Parse(parts[2], CultureInfo.InvariantCulture), float.Parse(parts[3], CultureInfo.InvariantCulture));
			// Objects come back unrotated, because only the name and position are saved.
			GameObject obj = Instantiate(Resources.Load(parts[0]), pos, Quaternion.identity) as GameObject;
			obj.transform.parent = levelHolder;
		}
		AddToList("ulevels", name);
		AddToList("iplayedtheselevels", name);
	}

	// Lists are '_'-separated; a name already listed is not added again.
	void AddToList(string key, string name)
	{
		string list = PlayerPrefs.GetString(key, string.Empty);
		// A list "AB_CD" stays unchanged when "CD" is added and becomes "AB_CD_EF" when "EF" is
		// added.
		if (System.Array.IndexOf(list.Split('_'), name) >= 0)
			return;
		PlayerPrefs.SetString(key, list == string.Empty ? name : list + "_" + name);
	}
}
