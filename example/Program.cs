/*
 * Does the game's and the loader's part so the mod runs: builds the item database, spawns as many
 * televisions from its template as the one optional argument says (2 where none is given), loads
 * the mod, then prints each television in the scene as a tree of its children.
 */
using System;
using TLDLoader;
using UnityEngine;
using Object = UnityEngine.Object;

itemdatabase.d = new itemdatabase();
var count = args.Length > 0 ? int.Parse(args[0]) : 2;
for (var i = 0; i < count; i++)
{
    Object.Instantiate(itemdatabase.d.gteve01);
}

Mod mod = new TeslaMerkur.TeslaMerkur();
Console.WriteLine($"{mod.Name} {mod.Version} by {mod.Author}");
mod.OnLoad();
foreach (var television in Object.FindObjectsOfType<GameObject>())
{
    if (television.transform.Find("ujtv") != null)
    {
        Print(television.transform, "");
    }
}

void Print(Transform transform, string indent)
{
    Console.WriteLine($"{indent}{transform.gameObject.name} position {transform.localPosition} rotation {transform.localRotation.eulerAngles} scale {transform.localScale}");
    foreach (Transform child in transform)
    {
        Print(child, indent + "  ");
    }
}
