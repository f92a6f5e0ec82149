/*
 * Load parses a Tiled XML map from Resources into one Layer per layer element. A layer's size
 * falls back to the map's width and height, and every layer gets the localized map title. A
 * missing asset, or a map with no layers, yields a single 0×0 Layer, so GetLayer(0) still works
 * and every Get answers OUTSIDE. A Layer stores tiles row-major; Get treats out-of-range cells as
 * wall and Set ignores them.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

namespace TMXReader
{
	/// <summary>
	/// Tiledのマップ(.tmx)をResourcesのTextAssetから読む。
	/// レイヤーは &lt;data encoding="csv"&gt; のみ対応。
	/// CSVの数値がそのままタイル値(firstgidは引かない)。r行目がy、c列目がx。
	/// </summary>
	public class TMXLoader
	{
		private List<Layer> layers = new List<Layer>();

		public void Load(string resourcePath, int mapId)
		{
			// Cleared first so a second Load never mixes in layers from the previous map.
			layers = new List<Layer>();
			string title = GetMapTitle(mapId);

			TextAsset asset = Resources.Load(resourcePath) as TextAsset;
			if (asset == null) {
				Debug.LogError("TMXLoader: " + resourcePath + " not found");
				layers.Add(new Layer(0, 0, new int[0], title));
				return;
			}

			XmlDocument doc = new XmlDocument();
			doc.LoadXml(asset.text);
			XmlElement map = doc.DocumentElement;
			int mapWidth = ParseInt(map.GetAttribute("width"), 0);
			int mapHeight = ParseInt(map.GetAttribute("height"), 0);

			foreach (XmlNode node in map.GetElementsByTagName("layer")) {
				XmlElement layerElm = (XmlElement)node;
				int width = ParseInt(layerElm.GetAttribute("width"), mapWidth);
				int height = ParseInt(layerElm.GetAttribute("height"), mapHeight);
				int[] data = new int[width * height];

				XmlElement dataElm = layerElm["data"];
				// A layer that is not CSV is still added, with every cell 0 (floor).
				if (dataElm == null || dataElm.GetAttribute("encoding") != "csv") {
					Debug.LogError("TMXLoader: " + resourcePath + " layer data must be csv");
				} else {
					// Splitting on commas and whitespace lets the CSV span lines. Extra values
					// beyond width × height are dropped and missing ones stay 0. int.Parse throws
					// on non-numeric text, and LoadXml throws on malformed XML.
					string[] values = dataElm.InnerText.Split(new char[] { ',', '\n', '\r', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
					for (int i = 0; i < values.Length && i < data.Length; i++) {
						data[i] = int.Parse(values[i]);
					}
				}
				layers.Add(new Layer(width, height, data, title));
			}

			if (layers.Count == 0) {
				Debug.LogError("TMXLoader: " + resourcePath + " has no layer");
				layers.Add(new Layer(0, 0, new int[0], title));
			}
		}

		public Layer GetLayer(int index)
		{
			// Throws if index is not below the number of loaded layers.
			return layers[index];
		}

		private static int ParseInt(string s, int def)
		{
			int v;
			return int.TryParse(s, out v) ? v : def;
		}

		// マップ名は言語ごと(ConstUtilMap)。無い言語は英語
		private static string GetMapTitle(int mapId)
		{
			// Any language code not listed, including an empty one, falls back to EN.
			switch (DataManager.LoadDataOnDLC.Language) {
			case "JP": return ConstUtilMap.Map.JP(mapId);
			case "CH": return ConstUtilMap.Map.CH(mapId);
			case "ES": return ConstUtilMap.Map.ES(mapId);
			case "FR": return ConstUtilMap.Map.FR(mapId);
			case "RU": return ConstUtilMap.Map.RU(mapId);
			case "PT": return ConstUtilMap.Map.PT(mapId);
			case "KO": return ConstUtilMap.Map.KO(mapId);
			case "IT": return ConstUtilMap.Map.IT(mapId);
			case "TH": return ConstUtilMap.Map.TH(mapId);
			default: return ConstUtilMap.Map.EN(mapId);
			}
		}
	}

	/// <summary>
	/// マップの1レイヤー。Get(x,y)はマップ外なら壁(1)。
	/// 0:床 1:壁 2～100:川など 101～899:入口 900～999:エレベーター 1000～:オブジェクトID
	/// </summary>
	public class Layer
	{
		public const int OUTSIDE = 1;

		private int[] data;

		public int Width { get; private set; }
		public int Height { get; private set; }
		public string MapTitle { get; private set; }

		public Layer(int width, int height, int[] data, string mapTitle)
		{
			this.Width = width;
			this.Height = height;
			this.data = data;
			this.MapTitle = mapTitle;
		}

		public bool IsInside(int x, int y)
		{
			return x >= 0 && y >= 0 && x < Width && y < Height;
		}

		public int Get(int x, int y)
		{
			if (!IsInside(x, y)) {
				return OUTSIDE;
			}
			// Row-major index: with Width 10, cell (3,2) is data[23].
			return data[y * Width + x];
		}

		public void Set(int x, int y, int value)
		{
			if (!IsInside(x, y)) {
				return;
			}
			// The array passed to the constructor is stored by reference, so Set changes that same
			// array.
			data[y * Width + x] = value;
		}
	}
}
