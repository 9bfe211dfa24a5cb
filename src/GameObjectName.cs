public enum GameObjectName
{
    NameCard,
    Chalk,
    Stick,
    Hair,
    Wax,
    Candle,
    UpButton,
    LeftButton,
    RightButton,
    Dial,
    BoxPart
}
