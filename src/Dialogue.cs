/// <summary>
/// A speaker name and the sentences DialogueMgr shows one at a time.
/// </summary>
[System.Serializable]
public class Dialogue
{
    public string name;
    public string[] sentences;
}
