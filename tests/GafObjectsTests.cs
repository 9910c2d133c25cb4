/*
 * Checks the renderer settings and object lifecycle of the two GAF object managers. Clip builds a
 * fresh GameObject with a mesh renderer and a two-object movie clip, adds the manager under test
 * and runs one frame so that its start-up runs. The test then checks that the manager's renderer
 * and its objects' renderers are flat and unlit, that a baked object is linked to its controller,
 * and that deepClear unlinks and removes them.
 */
using System.Collections.Generic;
using GAF.Core;
using GAF.Objects;
using UnityEngine;
using UnityEngine.Rendering;
using Xunit;

public class GafObjectsTests
{
    static T Clip<T>() where T : Component
    {
        // Clears the scene first, so objects left by the previous clip can't satisfy the name
        // lookups.
        Host.Reset();
        var go = new GameObject("Clip");
        go.AddComponent<MeshRenderer>();
        // Two objects, so obj_0 and obj_1 are expected to exist.
        go.AddComponent<GAFMovieClip>().objectsCount = 2;
        T manager = go.AddComponent<T>();
        Host.Frame(Game.Dt);
        return manager;
    }

    static void AssertFlatAndUnlit(Renderer r)
    {
        // All four settings are compared as one tuple: no light probes, no reflection probes, no
        // cast shadows and no received shadows.
        Assert.Equal((false, ReflectionProbeUsage.Off, ShadowCastingMode.Off, false), (r.useLightProbes, r.reflectionProbeUsage, r.shadowCastingMode, r.receiveShadows));
    }

    [Fact]
    public void ClipStartReloadsItsObjectsFlatAndUnlit()
    {
        GAFObjectsManager manager = Clip<GAFObjectsManager>();
        AssertFlatAndUnlit(manager.GetComponent<Renderer>());
        AssertFlatAndUnlit(GameObject.Find("obj_1").GetComponent<GAFObject>().GetComponent<Renderer>());

        GAFBakedObjectsManager baked = Clip<GAFBakedObjectsManager>();
        AssertFlatAndUnlit(baked.GetComponent<Renderer>());
        // The list is copied, so the objects can still be checked after deepClear even if the
        // manager's own list is emptied.
        var objects = new List<GAFBakedObject>((List<GAFBakedObject>)baked.Get("m_BakedObjects"));
        Assert.Same(objects[0], GameObject.Find("obj_0").GetComponent<GAFBakedObjectController>().bakedObject);

        baked.deepClear();
        // A frame passes after deepClear before checking that the obj_0 GameObject has gone.
        Host.Frame(Game.Dt);
        Assert.All(objects, o => Assert.Null(o.controller));
        Assert.Null(GameObject.Find("obj_0"));
    }
}
