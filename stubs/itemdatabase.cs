/*
 * Stand-in for the game's item database, which can't be had here: only the television template,
 * with the parts that the game's television has and the mod edits.
 */
using UnityEngine;

public class itemdatabase
{
    public static itemdatabase d;

    /// <summary>
    /// The television template, from which the game spawns televisions.
    /// </summary>
    public GameObject gteve01 = new GameObject("gteve01");

    public itemdatabase()
    {
        var ujtv = new GameObject("ujtv");
        ujtv.transform.parent = gteve01.transform;
        foreach (var part in new[] { "Antenna", "AntennaTarto", "Doboz", "Fem", "Hangszoro", "Hatulja", "Kepernyokeret", "Tekero", "Tekero2", "Kepernyo" })
        {
            new GameObject(part).transform.parent = ujtv.transform;
        }
        new GameObject("Switch").transform.parent = gteve01.transform;
    }
}
