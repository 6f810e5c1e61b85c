/*
 * Runs the game clock and saves or restores placed objects. Update advances gameTime and
 * GraphicManager's day cycle only while unpaused. It destroys the objects queued in deleteList
 * every frame, even while paused. Start restores the saved world, so LevelObject ids,
 * ItemManager's catalogue and OneBlockManager must be ready by then. SaveWorldState writes the
 * text format that LoadWorldState parses.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{
	public static GameController Instance
	{
		get
		{
			return instance;
		}
	}

	private void Awake()
	{
		instance = this;
	}

	private void Start()
	{
		LoadWorldState();
	}

	private void Update()
	{
		if (!isPaused)
		{
			deltaTime = Time.deltaTime;
			gameTime += deltaTime;
			GraphicManager.Instance.DaytimeTick(deltaTime);
		}
		foreach (GameObject go in deleteList)
		{
			Destroy(go);
		}
		deleteList.Clear();
	}

	public bool SetPause(bool isPaused)
	{
		this.isPaused = isPaused;
		// A timeScale of 0 also makes Time.deltaTime 0, which halts deltaTime-driven motion
		// everywhere as well as this clock.
		Time.timeScale = isPaused ? 0f : 1f;
		return this.isPaused;
	}

	private void LoadLevelScene()
	{
	}

	/// <summary>
	/// Keeps every SavedObject placed in a level (its kind, level id, position and rotation) and
	/// the one-block phase in PlayerPrefs.
	/// </summary>
	public void SaveWorldState()
	{
		StringBuilder sb = new StringBuilder();
		foreach (SavedObject savedObject in FindObjectsOfType<SavedObject>())
		{
			LevelObject level = savedObject.GetComponentInParent<LevelObject>();
			if (level == null)
				continue;
			Vector3 p = savedObject.transform.position;
			Vector3 r = savedObject.transform.eulerAngles;
			// Each object becomes eight invariant-culture numbers ended by ';'. For example, kind
			// 3 on level 1 at (2, 0.5, -4) with no rotation gives "3,1,2,0.5,-4,0,0,0;". The
			// invariant culture keeps '.' as the decimal mark, so the ',' separators stay
			// unambiguous.
			sb.Append(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},{6},{7};",
				(int)savedObject.inventoryItem, level.id, p.x, p.y, p.z, r.x, r.y, r.z));
		}
		PlayerPrefs.SetString("world", sb.ToString());
		PlayerPrefs.SetInt("phase", OneBlockManager.Instance.vitals.phase);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Empties the levels and puts each saved object back under its level; with nothing saved the
	/// levels stay as the scene built them.
	/// </summary>
	public void LoadWorldState()
	{
		if (!PlayerPrefs.HasKey("world"))
			return;
		LevelObject[] levels = FindObjectsOfType<LevelObject>();
		foreach (LevelObject level in levels)
		{
			// Clearing first keeps restored objects from piling onto the scene's own children.
			level.Clear();
		}
		foreach (string entry in PlayerPrefs.GetString("world").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
		{
			float[] v = Array.ConvertAll(entry.Split(','), x => float.Parse(x, CultureInfo.InvariantCulture));
			// Every field is parsed as a float, so the kind and the level id are cast back to int
			// before matching.
			LevelObject level = Array.Find(levels, l => l.id == (int)v[1]);
			GameObject prefab = ItemManager.Instance.GetItem((InventoryItem)(int)v[0]).prefabBuild;
			Instantiate(prefab, new Vector3(v[2], v[3], v[4]), Quaternion.Euler(v[5], v[6], v[7]), level.transform);
		}
		OneBlockManager.Instance.vitals.phase = PlayerPrefs.GetInt("phase");
		OneBlockManager.Instance.phaseId = OneBlockManager.Instance.vitals.phase;
	}

	public void DeathSaveOverride()
	{
		SaveWorldState();
	}

	private static GameController instance;

	[Header("time passed")]
	public float gameTime;

	public DayState dayState;

	public bool isPaused;

	private float deltaTime;

	public List<MobWolkable> mobs;

	public List<GameObject> deleteList;
}
