/*
 * Loads and instantiates prefabs from Resources, destroys objects after an optional delay, and
 * clones GameObjects at the original's position and rotation.
 */
using UnityEngine;

public class ResourcesEvent : MonoBehaviour {

	public Transform instantiate(string prefabsName)
    {
        return (Transform)Instantiate(Resources.Load<Transform>(prefabsName));

    }
    public void destroy(GameObject gt, float time = 0)
    {
        Destroy(gt, time);
    }
    public static GameObject Clone(GameObject go, bool isDestroy)
    {
        GameObject _Clone = (GameObject)GameObject.Instantiate(go, go.transform.position, go.transform.rotation);
        // isDestroy false keeps the clone alive across scene loads.
        if (!isDestroy) //-- isDestroy=false为常驻脚本
        {
            DontDestroyOnLoad(_Clone);
        }
        return _Clone;
    }
}
