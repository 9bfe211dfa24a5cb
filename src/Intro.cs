/*
 * Runs the intro: the first dialogue set starts on load, and clicking the object named "Diary"
 * plays a pickup sound, hides the diary, starts the second dialogue set and loads the Main scene
 * after delay seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Intro : MonoBehaviour
{
    public AudioSource getAudioSource;
    public Camera cam;
    public GameObject diary;
    public DialogueMgr dialogueMgr;
    public Dialogue[] dialogues;
    public Dialogue[] dialogues2;
    public float delay;

    void Start()
    {
        dialogueMgr.StartDialogueArray(dialogues);
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // RayHelper returns the object under the cursor, or null when the click hits no 2D
            // collider.
            GameObject clickObj = RayHelper.StartRay(cam);

            if (clickObj == null)
                return;
            if (clickObj.name == "Diary")
            {
                getAudioSource.Play();
                diary.SetActive(false);
                // 메인으로 넘어감
                dialogueMgr.StartDialogueArray(dialogues2);
                StartCoroutine(GoMainScene());
            }
        }
    }

    IEnumerator GoMainScene()
    {
        // This wait uses scaled time, so it stalls while Time.timeScale is 0.
        yield return new WaitForSeconds(delay);
        SceneManager.LoadScene("Main");
    }
}
