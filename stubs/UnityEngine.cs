/*
 * Stand-in for the Unity engine, which can't be had here: only the members that the mod and the
 * example call. The scene is one static list of live objects that each new object joins; nothing
 * is rendered.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        private static readonly List<Object> scene = new List<Object>();

        public string name;

        public Object()
        {
            scene.Add(this);
        }

        /// <summary>
        /// Copies a GameObject with its children and their local position, rotation and scale; the
        /// copy is named original.name + "(Clone)".
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var copy = Copy((original as GameObject).transform, null);
            copy.name += "(Clone)";
            return copy as T;
        }

        private static GameObject Copy(Transform source, Transform parent)
        {
            var copy = new GameObject(source.gameObject.name);
            copy.transform.parent = parent;
            copy.transform.localPosition = source.localPosition;
            copy.transform.localRotation = source.localRotation;
            copy.transform.localScale = source.localScale;
            foreach (Transform child in source)
            {
                Copy(child, copy.transform);
            }
            return copy;
        }

        /// <summary>
        /// Takes the object, with its children, out of the scene and off its parent at once.
        /// </summary>
        public static void Destroy(Object obj)
        {
            var transform = ((GameObject)obj).transform;
            transform.parent = null;
            Remove(transform);
        }

        private static void Remove(Transform transform)
        {
            scene.Remove(transform.gameObject);
            foreach (Transform child in transform)
            {
                Remove(child);
            }
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return scene.OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform(this);
        }
    }

    public class Transform : IEnumerable
    {
        private readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public GameObject gameObject { get; }
        public Vector3 localPosition;
        public Quaternion localRotation;
        public Vector3 localScale = new Vector3(1, 1, 1);

        internal Transform(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }

        /// <summary>
        /// Setting it moves this transform from the old parent's children to the new one's.
        /// </summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        /// <summary>
        /// Follows a '/'-separated path of child names; null where one is missing.
        /// </summary>
        public Transform Find(string path)
        {
            var found = this;
            foreach (var name in path.Split('/'))
            {
                found = found?.children.Find(child => child.gameObject.name == name);
            }
            return found;
        }

        public IEnumerator GetEnumerator()
        {
            return children.GetEnumerator();
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public static Vector3 zero => new Vector3(0, 0, 0);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString()
        {
            return $"({x}, {y}, {z})";
        }
    }

    /// <summary>
    /// Keeps only the Euler angles it was made from.
    /// </summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(Vector3 euler)
        {
            return new Quaternion { eulerAngles = euler };
        }
    }

    /// <summary>
    /// A bundle file here is a text file that names one asset on each line.
    /// </summary>
    public class AssetBundle
    {
        private string[] assets;

        public static AssetBundle LoadFromFile(string path)
        {
            return File.Exists(path) ? new AssetBundle { assets = File.ReadAllLines(path) } : null;
        }

        /// <summary>
        /// A GameObject named after the asset without its extension, or null where the bundle
        /// doesn't hold that name.
        /// </summary>
        public Object LoadAsset(string name)
        {
            return assets.Contains(name) ? new GameObject(Path.GetFileNameWithoutExtension(name)) : null;
        }

        /// <summary>
        /// Drops the bundle's contents; what was already loaded from it stays.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            assets = new string[0];
        }
    }
}
