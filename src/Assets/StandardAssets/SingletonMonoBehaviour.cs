/*
 * Finds the single scene component of type T on first access and caches it. A destroyed cached
 * object compares equal to null, so the next access searches again and logs an error, returning
 * null, when none exists.
 */
using UnityEngine;

/// <summary>
/// シーン内に一つだけあるMonoBehaviourへの参照を返す。
/// 破棄済み(シーン切替など)なら探し直す。
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance {
		get {
			// 破棄されたUnityEngine.Objectはnullと等しくなる
			if (instance == null) {
				instance = FindObjectOfType<T>();
				if (instance == null) {
					Debug.LogError(typeof(T) + " is nothing");
				}
			}
			return instance;
		}
	}
}
