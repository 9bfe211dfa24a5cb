using System;
using UnityEngine;
using UnityEngine.UI;

public class StringQuiz : MonoBehaviour
{
    public InputField inputField;
    public string answer;
    public HitBackground hitBackground;
    public int life;
    public event Action UnlockEvent;

    private void Awake()
    {
        inputField.onEndEdit.AddListener(CheckAnswer);
    }

    // Each wrong answer costs a life.
    private void CheckAnswer(string input)
    {
        if (input == answer)
        {
            if (UnlockEvent != null)
                UnlockEvent();
        }
        else
            hitBackground.Hit(ref life);
    }
}
