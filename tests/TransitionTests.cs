/*
 * Checks the blackout transition. Starting it activates the object and raises the group's alpha
 * towards 1. The swap callback runs once at full black and sets done, then alpha falls to 0 and
 * the object deactivates. Starting again mid-fade drops the first callback, and a null callback is
 * allowed.
 */
using UnityEngine;
using Xunit;

public class TransitionTests : SceneTest
{
    readonly CanvasGroup group;
    readonly BlackoutScreenTransition transition;

    public TransitionTests()
    {
        GameObject go = new GameObject("Blackout");
        group = go.AddComponent<CanvasGroup>();
        transition = go.AddComponent<BlackoutScreenTransition>();
    }

    [Fact]
    public void FadesToBlackSwapsOnceAndFadesBack()
    {
        Assert.False(transition.gameObject.activeSelf);
        int swaps = 0;
        float alphaAtSwap = -1;

        transition.StartTransition(delegate { swaps++; alphaAtSwap = group.alpha; });
        Assert.True(transition.gameObject.activeSelf);
        Run(0.38f);
        // After 0.38 s alpha is near but below 1, so the swap has not run yet.
        Assert.InRange(group.alpha, 0.9f, 0.99f);
        Assert.Equal(0, swaps);

        RunUntil(() => transition.done);
        Assert.Equal(1, swaps);
        Assert.Equal(1, alphaAtSwap);

        Run(0.5f);
        // Half a second after the swap, the fade back is still under way.
        Assert.True(group.alpha > 0);
        RunUntil(() => !transition.gameObject.activeSelf);
        Assert.Equal(0, group.alpha);
        Assert.Equal(1, swaps);
    }

    [Fact]
    public void RestartMidFadeStopsTheFirstSequence()
    {
        int first = 0, second = 0;
        transition.StartTransition(delegate { first++; });
        Run(0.2f);

        transition.StartTransition(delegate { second++; });
        RunUntil(() => !transition.gameObject.activeSelf);

        Assert.Equal(0, first);
        Assert.Equal(1, second);
    }

    [Fact]
    public void NullSwapIsAllowed()
    {
        transition.StartTransition(null);
        RunUntil(() => !transition.gameObject.activeSelf);
        Assert.True(transition.done);
    }
}
