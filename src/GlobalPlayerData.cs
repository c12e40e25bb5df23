/*
 * Static fields for four player prefabs; they keep their values across scene loads.
 */
using UnityEngine;

public static class GlobalPlayerData
{
    public static GameObject Player0Prefab;
    public static GameObject Player1Prefab;
    public static GameObject Player2Prefab;
    public static GameObject Player3Prefab;
}
