/*
 * Generic access point for one component per type: Instance returns the cached object, or else the
 * first active one found in the scene, or else a new GameObject named "Singleton" with the
 * component added.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance = null;

    public static T Instance
    {
        get
        {
            // 인스턴스 변수에 아무런 오브젝트도 할당되어 있지 않다면,
            if (instance == null)
            {
                instance = FindObjectOfType<T>()
;            }

            if (instance == null)
            {
                instance = new GameObject("Singleton").AddComponent<T>();
            }

            return instance;
        }

    }
}
