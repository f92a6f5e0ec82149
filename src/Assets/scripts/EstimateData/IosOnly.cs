using UnityEngine;

/// <summary>
/// Keeps this GameObject only on iPhone and macOS players and destroys it elsewhere.
/// </summary>
public class IosOnly : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        if(Application.platform == RuntimePlatform.IPhonePlayer
            || Application.platform == RuntimePlatform.OSXPlayer)
        {
            //iosなので却下
        }
        else
        {
            Destroy(gameObject);
        }
    }

}
