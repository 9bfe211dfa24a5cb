using UnityEngine;

/// <summary>
/// Base of every object the player can touch; subclasses save and load under their key prefix.
/// </summary>
public class GameObj : MonoBehaviour
{
    public MapName mapName;
    public GameObjectName objectName;
    public string key;

    public Dialogue dialogue;
    // Sentence sets: 0 usual, 1 after getting or unlocking, 2 while locked.
    public Dialogue[] dialogueSentences;

    public AudioSource audioSource;
    public AudioClip DefaultClip;
    public bool soundalbe;

    public virtual void Awake()
    {
        Singleton<SaveMgr>.Instance.Save += Save;
        Singleton<SaveMgr>.Instance.Load += Load;
    }

    private void OnDestroy()
    {
        Singleton<SaveMgr>.Instance.Save -= Save;
        Singleton<SaveMgr>.Instance.Load -= Load;
    }

    public virtual void Save()
    {
    }

    public virtual void Load()
    {
    }

    public virtual void CollisionEnter()
    {
    }

    public virtual void CollisionExit()
    {
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.transform.name == "Player")
            CollisionEnter();
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.transform.name == "Player")
            CollisionExit();
    }

    public void ChangeDialogueSentences(int index)
    {
        dialogue.sentences = dialogueSentences[index].sentences;
    }
}
