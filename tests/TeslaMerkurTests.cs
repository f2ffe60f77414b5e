/*
 * The mod's job, joined as the example joins it: an item database, televisions spawned from its
 * template, then the mod's OnLoad.
 */
using System.IO;
using System.Linq;
using TLDLoader;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class TeslaMerkurTests
{
    /// <summary>
    /// Destroys what the scene still holds, as a change of scene does, then builds a new item
    /// database and spawns one television from its template.
    /// </summary>
    private static GameObject NewScene()
    {
        foreach (var root in Object.FindObjectsOfType<GameObject>().Where(o => o.transform.parent == null))
        {
            Object.Destroy(root);
        }
        itemdatabase.d = new itemdatabase();
        return Object.Instantiate(itemdatabase.d.gteve01);
    }

    private static void AssertModel(GameObject television)
    {
        var transform = television.transform;
        Assert.Equal(new Vector3(0.66f, 0.66f, 0.66f), transform.localScale);
        var model = Assert.Single(transform.Cast<Transform>(), child => child.gameObject.name == "merkurmodel");
        Assert.Equal(Vector3.zero, model.localPosition);
        Assert.Equal(new Vector3(0, 270, 0), model.localRotation.eulerAngles);
        Assert.Equal(new Vector3(1.515152f, 1.515152f, 1.515152f), model.localScale);
        Assert.Equal(new[] { "Kepernyo" }, transform.Find("ujtv").Cast<Transform>().Select(part => part.gameObject.name));
        Assert.Equal(new Vector3(-0.025694f, 0, -0.0571826f), transform.Find("ujtv/Kepernyo").localPosition);
        Assert.Equal(new Vector3(0.2269f, -0.1332f, -0.2319f), transform.Find("Switch").localPosition);
    }

    [Fact]
    public void LoadGivesTemplateAndEveryTelevisionTheModel()
    {
        var television = NewScene();
        var other = new GameObject("other");
        new GameObject("Switch").transform.parent = other.transform;

        new TeslaMerkur.TeslaMerkur().OnLoad();

        AssertModel(itemdatabase.d.gteve01);
        AssertModel(television);
        Assert.Equal(new Vector3(1, 1, 1), other.transform.localScale);
    }

    [Fact]
    public void LaterLoadReusesModelAndSkipsEditedTelevisions()
    {
        NewScene();
        new TeslaMerkur.TeslaMerkur().OnLoad();
        var edited = itemdatabase.d.gteve01;
        var television = NewScene();
        var spawned = Object.Instantiate(edited);
        LoadAssets.AssetsFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        new TeslaMerkur.TeslaMerkur().OnLoad();

        AssertModel(television);
        AssertModel(spawned);
    }
}
