/*
 * Spawns the background art for a map at the world origin, unless UtilManager's hide_map_image is
 * set. Out-of-range or empty prefab slots are ignored.
 */
using UnityEngine;

/// <summary>
/// マップの背景画像。mapImagePrefab[mapId - 101]がそのマップの絵。
/// "destroy"タグを付けるのでマップ移動で消える。
/// </summary>
public class MapBox : SingletonMonoBehaviour<MapBox>
{
	public GameObject[] mapImagePrefab;
	public GameObject[] mapPartsImagePrefab;	// イベントで重ねるマップパーツ

	public void LoadMapImage(int mapId)
	{
		if (UtilManager.Instance.hide_map_image) {
			return;
		}

		// Map ids start at 101, so mapId 109 selects element 8.
		int index = mapId - 101;
		if (mapImagePrefab == null || index < 0 || index >= mapImagePrefab.Length || mapImagePrefab[index] == null) {
			return;
		}

		GameObject mapImage = Instantiate(mapImagePrefab[index], Vector3.zero, Quaternion.identity);
		mapImage.tag = "destroy";
	}
}
