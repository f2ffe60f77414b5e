/*
 * Replaces the television's look with a model from an asset bundle, once, when the mod loads. The
 * bundle is read on the first load only, and its prefab is instantiated into a static object. That
 * object is attached to the item database's television template, and the template's original parts
 * are stripped. Every television already in the scene then gets its own clone of the object and
 * the same edits. Each edited television is marked by a child named "merkurmodel", so no
 * television is edited twice.
 */
using System;
using TLDLoader;
using UnityEngine;


namespace TeslaMerkur
{
    public class TeslaMerkur : Mod
    {
        public override string ID => "TeslaMerkur"; //Your mod ID (unique)
        public override string Name => "Tesla Merkur"; //You mod name
        public override string Author => "RenreFen"; //Your Username
        public override string Version => "1.0"; //Version
        public override bool UseAssetsFolder => true;


        /// <summary>
        /// Static, so the loaded model survives later calls to OnLoad and the bundle is not read
        /// again.
        /// </summary>
        private static AssetBundle bundle;
        /// <summary>
        /// The one instance made from the prefab: it becomes the template's model and the source
        /// for every clone.
        /// </summary>
        private static GameObject model;

        public override void OnLoad()
        {
            if (bundle == null || model == null)
            {
                bundle = LoadAssets.LoadBundle(this, "merkur.unity3d");
                var prefab = bundle.LoadAsset("merkurpref.prefab") as GameObject;
                model = UnityEngine.Object.Instantiate(prefab);
                // Passing false frees the bundle's data but keeps the objects already loaded from
                // it, so model stays usable.
                bundle.Unload(false);
            }
            
            if (model != null)
            {
                GameObject template = itemdatabase.d.gteve01;

                // This name is what the loop below looks for to skip televisions that already have
                // the model.
                model.name = "merkurmodel";
                template.transform.localScale = new Vector3(0.66f, 0.66f, 0.66f);
                model.transform.parent = template.transform;
                model.transform.localPosition = Vector3.zero;
                model.transform.localRotation = Quaternion.Euler(new Vector3(0, 270, 0));
                // The inverse of the parent's 0.66 scale: 0.66 × 1.515152 ≈ 1.0, so the model
                // keeps its authored size while the television shrinks.
                model.transform.localScale = new Vector3(1.515152f, 1.515152f, 1.515152f);
                
                
                // Each Find path must exist, or .gameObject throws on a null Transform. Destroy
                // only takes effect at the end of the frame.
                UnityEngine.Object.Destroy(template.transform.Find("ujtv/Antenna").gameObject);
                UnityEngine.Object.Destroy(template.transform.Find("ujtv/AntennaTarto").gameObject);
                UnityEngine.Object.Destroy(template.transform.Find("ujtv/Doboz").gameObject);
                UnityEngine.Object.Destroy(template.transform.Find("ujtv/Fem").gameObject);
                UnityEngine.Object.Destroy(template.transform.Find("ujtv/Hangszoro").gameObject);
                UnityEngine.Object.Destroy(template.transform.Find("ujtv/Hatulja").gameObject);
                UnityEngine.Object.Destroy(template.transform.Find("ujtv/Kepernyokeret").gameObject);
                UnityEngine.Object.Destroy(template.transform.Find("ujtv/Tekero").gameObject);
                UnityEngine.Object.Destroy(template.transform.Find("ujtv/Tekero2").gameObject);
                template.transform.Find("ujtv/Kepernyo").gameObject.transform.localPosition = new Vector3(-0.025694f, 0, -0.0571826f);
                template.transform.Find("Switch").gameObject.transform.localPosition = new Vector3(0.2269f, -0.1332f, -0.2319f);
                
                
                // This finds active objects only. The template already has a "merkurmodel" child,
                // so the loop passes over it.
                foreach (GameObject o in UnityEngine.Object.FindObjectsOfType<GameObject>())
                {
                    if (o.transform.Find("ujtv") != null && o.transform.Find("ujtv").gameObject != null && o.transform.Find("merkurmodel") == null)
                    {
                        o.transform.localScale = new Vector3(0.66f, 0.66f, 0.66f);
                        
                        // Cloning the already edited object copies its setup. The clone gets a
                        // "(Clone)" suffix, so it is renamed below.
                        GameObject clone = UnityEngine.Object.Instantiate(model);

                        clone.name = "merkurmodel";
                        clone.transform.parent = o.transform;
                        clone.transform.localPosition = Vector3.zero;
                        clone.transform.localRotation = Quaternion.Euler(new Vector3(0, 270, 0));
                        clone.transform.localScale = new Vector3(1.515152f, 1.515152f, 1.515152f);

                        UnityEngine.Object.Destroy(o.transform.Find("ujtv/Antenna").gameObject);
                        UnityEngine.Object.Destroy(o.transform.Find("ujtv/AntennaTarto").gameObject);
                        UnityEngine.Object.Destroy(o.transform.Find("ujtv/Doboz").gameObject);
                        UnityEngine.Object.Destroy(o.transform.Find("ujtv/Fem").gameObject);
                        UnityEngine.Object.Destroy(o.transform.Find("ujtv/Hangszoro").gameObject);
                        UnityEngine.Object.Destroy(o.transform.Find("ujtv/Hatulja").gameObject);
                        UnityEngine.Object.Destroy(o.transform.Find("ujtv/Kepernyokeret").gameObject);
                        UnityEngine.Object.Destroy(o.transform.Find("ujtv/Tekero").gameObject);
                        UnityEngine.Object.Destroy(o.transform.Find("ujtv/Tekero2").gameObject);
                        o.transform.Find("ujtv/Kepernyo").gameObject.transform.localPosition = new Vector3(-0.025694f, 0, -0.0571826f);
                        o.transform.Find("Switch").gameObject.transform.localPosition = new Vector3(0.2269f, -0.1332f, -0.2319f);
                    }
                }
            }
        }

        /// <summary>
        /// No per-frame or GUI work; every change is made once in OnLoad.
        /// </summary>
        public override void OnGUI()
        {
        }
        public override void Update()
        {
        }
    }
}
