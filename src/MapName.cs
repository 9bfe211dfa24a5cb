public enum MapName
{
    ClassRoom_1_3
}
