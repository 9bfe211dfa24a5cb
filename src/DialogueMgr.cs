using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Dialogue panel: shows one sentence at a time and plays queued dialogues one after another.
/// </summary>
public class DialogueMgr : MonoBehaviour
{
    public Text nameText;
    public Text dialogueText;
    public Animator animator;

    private Queue<string> sentences = new Queue<string>();
    private Queue<Dialogue> dialogues = new Queue<Dialogue>();

    public void StartDialogue(Dialogue dialogue, bool restart)
    {
        // Without restart, a dialogue already showing is left to finish.
        if (animator.GetBool("IsOpen") && !restart)
            return;
        dialogues.Clear();
        Begin(dialogue);
    }

    public void StartDialogueArray(Dialogue[] dialogueArray)
    {
        dialogues.Clear();
        foreach (Dialogue dialogue in dialogueArray)
            dialogues.Enqueue(dialogue);
        // Drops what shows now, so the first queued dialogue begins at once.
        sentences.Clear();
        DisplayNextSentence();
    }

    public void DisplayNextSentence()
    {
        if (sentences.Count == 0)
        {
            if (dialogues.Count > 0)
                Begin(dialogues.Dequeue());
            else
                EndDialogue();
            return;
        }
        dialogueText.text = sentences.Dequeue();
    }

    private void Begin(Dialogue dialogue)
    {
        animator.SetBool("IsOpen", true);
        nameText.text = dialogue.name;
        sentences.Clear();
        foreach (string sentence in dialogue.sentences)
            sentences.Enqueue(sentence);
        DisplayNextSentence();
    }

    private void EndDialogue()
    {
        animator.SetBool("IsOpen", false);
    }
}
