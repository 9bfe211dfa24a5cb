/*
 * Returns the name of the scene to load when the player is caught.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class GhostSceneNameGenerator : Singleton<GhostSceneNameGenerator>
{
    // ghostSceneNum = (유령 장면 개수) + 1
    public int ghostSceneNum;
    public string GetGhostSceneName()
    {
        string str;
        // The integer overload of Random.RandomRange excludes the upper bound, so with
        // ghostSceneNum 4 the result is Ghost1, Ghost2 or Ghost3; with Talisman set the result is
        // always NoneGhost.
        if (!ObscuredPrefs.GetBool("Talisman"))
            str = "Ghost" + Random.RandomRange(1, ghostSceneNum);
        else
            str = "NoneGhost";

        return str;
    }
}
