/*
 * Loads a scene when the player touches this object, either through a solid collision matched on
 * the object name "Player" or through a trigger matched on the "Player" tag. The saved "Talisman"
 * flag picks the destination: sceneName when it is false, and the fixed "NoneGhost" scene when it
 * is true.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;

public class CollisionSceneChange : MonoBehaviour
{
    public string sceneName;
    //플레이어가 충돌했을때 씬넘어감
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.transform.name == "Player" && ObscuredPrefs.GetBool("Talisman") == false)
            SceneManager.LoadScene(sceneName);
        else if (collision.transform.name == "Player" && ObscuredPrefs.GetBool("Talisman") == true)
            SceneManager.LoadScene("NoneGhost");
    }

    /// <summary>
    /// The trigger path recognises the player by tag rather than by name, so only an object tagged
    /// "Player" passes here.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player" && ObscuredPrefs.GetBool("Talisman") == false)
            SceneManager.LoadScene(sceneName);
        else if(collision.tag == "Player" && ObscuredPrefs.GetBool("Talisman") == true)
            SceneManager.LoadScene("NoneGhost");
    }

}
