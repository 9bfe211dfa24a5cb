using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelLoader : MonoBehaviour
{

    //예시 : 씬이 미리 로드 될 수 있어야함 하나만 씬에 넣고 호출하여서 사용, 안쓰는


    public void LoadLevel(int sceneIndex)
    {
        StartCoroutine(LoadAsynchronously(sceneIndex));
    }

    IEnumerator LoadAsynchronously(int sceneIndex)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneIndex);

        while(!operation.isDone)
        {
            // Async loads report at most 0.9 until activation, so dividing by 0.9 turns that into
            // 0 to 1.
            float progress = Mathf.Clamp01(operation.progress / .9f);

            Debug.Log(progress);

            yield return null;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
