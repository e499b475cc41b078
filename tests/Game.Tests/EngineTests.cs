using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine stand-in's own rules; the engine is global, so its users share one collection.
[Collection("Engine")]
public class EngineTests
{
    public class Holder : MonoBehaviour
    {
        public GameObject child;
        public List<Holder> holders;
        public List<float> log = new List<float>();
        public IEnumerator Run()
        {
            yield return new WaitForSeconds(0.5f);
            yield return Inner();
        }
        IEnumerator Inner() { log.Add(Time.time); yield return null; log.Add(Time.time); }
    }

    [Fact]
    public void InstantiateRemapsReferencesAndDestroyWaitsForTheFrameEnd()
    {
        Engine.Reset();
        var root = new GameObject("root");
        var h = root.AddComponent<Holder>();
        h.child = new GameObject("child");
        h.child.transform.SetParent(root.transform);
        h.holders = new List<Holder> { h };
        var copy = Object.Instantiate(h);
        Assert.Equal("root(Clone)", copy.name);
        Assert.Same(copy.transform.GetChild(0).gameObject, copy.child);
        Assert.Same(copy, copy.holders[0]);
        Object.Destroy(root);
        Assert.True(root != null);
        Engine.RunFrame(0.1f);
        Assert.True(root == null && h.child == null);
    }

    [Fact]
    public void CoroutinesWaitSecondsAndRunNestedEnumerators()
    {
        Engine.Reset();
        var h = new GameObject("h").AddComponent<Holder>();
        h.StartCoroutine(h.Run());
        for (int i = 0; i < 10; i++) Engine.RunFrame(0.125f);
        Assert.Equal(new[] { 0.5f, 0.625f }, h.log);
    }
}
