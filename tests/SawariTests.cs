/*
 * Checks that sawarictrl keeps all eleven canh scenes hidden until indexcanh is set, then shows
 * only the one it picks.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SawariTests
{
    [Fact]
    public void ShowsTheSceneThatIndexcanhPicksAndHidesTheRest()
    {
        Engine.Clear();
        sawarictrl sawari = new GameObject("sawari").AddComponent<sawarictrl>();
        sawari.canh = new GameObject[11];
        for (int i = 0; i < 11; i++)
        {
            sawari.canh[i] = new GameObject("canh" + i);
        }
        Engine.RunFrame(0.02f, KeyCode.None);
        Assert.All(sawari.canh, c => Assert.False(c.activeSelf));

        // Setting 11 makes canh[10] the single active scene, so indexcanh counts from one and
        // every other entry stays hidden.
        sawari.indexcanh = 11;
        Engine.RunFrame(0.02f, KeyCode.None);
        Assert.True(sawari.canh[10].activeSelf);
        Assert.Single(System.Array.FindAll(sawari.canh, c => c.activeSelf));
    }
}
