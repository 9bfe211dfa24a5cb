/// <summary>
/// Values for which the main scene builds one country button each.
/// </summary>
public enum Country
{
    KOR,
    ENG
}
