/*
 * Fills the level board with numbered tiles and removes them again. mee holds the instance set in
 * Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class SliderControlVertical : MonoBehaviour
{
	public static SliderControlVertical mee;
	public static bool levelboardopened;
	public static int currentlevel_editor;

	public GameObject levelBoard;
	public GameObject tilePrefab;

	List<GameObject> tiles = new List<GameObject>();

	void Awake()
	{
		mee = this;
	}

	// One tile per level from first to first + 99, named by its level number.
	public void createTiles(int first)
	{
		levelBoard.SetActive(true);
		levelboardopened = true;
		// With first = 1 this makes tiles "1" to "100". Calling it again before clearTiles adds
		// another 100, and all of them are kept in tiles.
		for (int i = first; i < first + 100; i++)
		{
			GameObject tile = Instantiate(tilePrefab);
			tile.transform.parent = levelBoard.transform;
			tile.name = "" + i;
			tiles.Add(tile);
		}
	}

	/// <summary>
	/// Destroys every tile made since the last clear. The board stays active and levelboardopened
	/// stays true.
	/// </summary>
	public void clearTiles()
	{
		foreach (GameObject tile in tiles)
		{
			Destroy(tile);
		}
		tiles.Clear();
	}
}
