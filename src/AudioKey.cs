/*
 * An enum of two sound keys, Foot_Grass and Foot_Ground.
 */
namespace Sound
{
    public enum AudioKey
    {
        Foot_Grass,
        Foot_Ground
    }
}
