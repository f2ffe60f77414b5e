/*
 * Stand-in for the game's mod loader, which can't be had here: the base class of a mod and the
 * loading of a mod's asset bundle.
 */
using System;
using System.IO;
using UnityEngine;

namespace TLDLoader
{
    public abstract class Mod
    {
        public abstract string ID { get; }
        public abstract string Name { get; }
        public abstract string Author { get; }
        public abstract string Version { get; }
        public virtual bool UseAssetsFolder => false;

        public virtual void OnLoad()
        {
        }
        public virtual void OnGUI()
        {
        }
        public virtual void Update()
        {
        }
    }

    public static class LoadAssets
    {
        /// <summary>
        /// Where every mod's assets lie, each mod's in a folder named after its ID.
        /// </summary>
        public static string AssetsFolder = Path.Combine(AppContext.BaseDirectory, "Assets");

        /// <summary>
        /// Reads AssetsFolder/mod.ID/bundleName; null where that file is missing.
        /// </summary>
        public static AssetBundle LoadBundle(Mod mod, string bundleName)
        {
            return AssetBundle.LoadFromFile(Path.Combine(AssetsFolder, mod.ID, bundleName));
        }
    }
}
