/*
 * Sends the player to sceneName on collision, or to NoneGhost when the Talisman flag is set,
 * matching the player by object name; any collider leaving this object's trigger starts the
 * assigned dialogue.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.SceneManagement;

public class MoveGhost : MonoBehaviour
{
    public string sceneName;
    public Dialogue dialogue;
    public DialogueMgr dialogueMgr;
    //플레이어가 충돌했을때 씬넘어감
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.transform.name == "Player" && ObscuredPrefs.GetBool("Talisman") == false)
            SceneManager.LoadScene(sceneName);
        else if (collision.transform.name == "Player" && ObscuredPrefs.GetBool("Talisman") == true)
            SceneManager.LoadScene("NoneGhost");
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        dialogueMgr.StartDialogue(dialogue, false);
    }
}
