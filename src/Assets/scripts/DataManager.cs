/*
 * Keeps two records backed by one JSON file. The first access to either property reads the file,
 * falling back to defaults when the file is missing or unreadable. Callers change the returned
 * objects directly and must call SaveCurrentData, which writes both records together. Reload drops
 * the in-memory copies so the next access rereads the file.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// 進行データ(LoadData)と、セーブスロットをまたいで残る設定・解放状況(LoadDataOnDLC)。
/// persistentDataPathのファイルに保存し、最初に使われた時に読み戻す。
/// </summary>
public static class DataManager
{
	public const string FILE_NAME = "PlayerData.json";

	// 進行データ
	[Serializable]
	public class GameData
	{
		public int LastMapId = 109;
		public string LastMapTitle = string.Empty;
		public int LastGameSection = 0;
		public int LastGameChapter = 1;
		public int LastGridPositionX = 5;
		public int LastGridPositionY = 5;
		public int LastRotate = 0;
		public int LastShape = 0;
		public int LastMusic = -1;
		public bool IsInterlude = false;
		public int LastElevatorState = 0;
		public float PlayerWalkSpeed = 0.1f;
	}

	// 言語・サイドストーリー解放・課金
	[Serializable]
	public class DLCData
	{
		public string Language = "JP";
		/// <summary>
		/// Entries are indexed by episode; ChargeManger unlocks indexes 1–30.
		/// </summary>
		public int[] DLC1 = new int[DLC1_SIZE];	// 0:未解放 1:解放 2:プレイ済み
		public bool Plan1 = false;
		public bool Plan2 = false;
		public bool Plan3 = false;
		public bool PackA = false;
		public bool PackB = false;
		public bool PackC = false;
		public bool ChackEncyclopedia = false;
	}

	[Serializable]
	public class FileData
	{
		public GameData LoadData;
		public DLCData LoadDataOnDLC;
	}

	/// <summary>
	/// A size of 31 allows indexes 0 to 30.
	/// </summary>
	public const int DLC1_SIZE = 31;

	private static GameData loadData;
	private static DLCData loadDataOnDLC;

	public static GameData LoadData {
		get {
			if (loadData == null) {
				ReadFile();
			}
			return loadData;
		}
	}

	public static DLCData LoadDataOnDLC {
		get {
			if (loadDataOnDLC == null) {
				ReadFile();
			}
			return loadDataOnDLC;
		}
	}

	private static string FilePath {
		get { return Path.Combine(Application.persistentDataPath, FILE_NAME); }
	}

	public static void SaveCurrentData()
	{
		FileData data = new FileData();
		// Reading through the properties loads the file first if needed, so neither section is
		// ever written as null.
		data.LoadData = LoadData;
		data.LoadDataOnDLC = LoadDataOnDLC;
		try {
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonUtility.ToJson(data));
		} catch (Exception e) {
			// A failed write is only logged, and the changes remain in memory.
			Debug.LogWarning("SaveCurrentData failed: " + e.Message);
		}
	}

	// 保持している内容を捨てる。次に使われた時にファイルから読み直す。
	public static void Reload()
	{
		loadData = null;
		loadDataOnDLC = null;
	}

	private static void ReadFile()
	{
		FileData data = null;
		try {
			if (File.Exists(FilePath)) {
				data = JsonUtility.FromJson<FileData>(File.ReadAllText(FilePath));
			}
		} catch (Exception e) {
			Debug.LogWarning("PlayerData read failed: " + e.Message);
		}

		// Each record is filled only if still null, so a load triggered by one getter never
		// replaces an object the other getter already handed out.
		if (loadData == null) {
			loadData = (data != null && data.LoadData != null) ? data.LoadData : new GameData();
		}
		if (loadDataOnDLC == null) {
			loadDataOnDLC = (data != null && data.LoadDataOnDLC != null) ? data.LoadDataOnDLC : new DLCData();
		}
		// A shorter DLC1 from an older file is padded with 0 (locked) up to 31 entries; a longer
		// one is kept as it is.
		if (loadDataOnDLC.DLC1 == null) {
			loadDataOnDLC.DLC1 = new int[DLC1_SIZE];
		} else if (loadDataOnDLC.DLC1.Length < DLC1_SIZE) {
			int[] dlc = loadDataOnDLC.DLC1;
			Array.Resize(ref dlc, DLC1_SIZE);
			loadDataOnDLC.DLC1 = dlc;
		}
		// An empty or missing language falls back to "JP".
		if (string.IsNullOrEmpty(loadDataOnDLC.Language)) {
			loadDataOnDLC.Language = "JP";
		}
	}
}
