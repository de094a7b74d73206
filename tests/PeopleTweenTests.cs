/*
 * Checks that two starts of PeopleTween's colour tween end at red between 0.46 and 0.52 s, and
 * that only then the main interface's label shows the population, 42.
 */
using Mimenia.SDK;
using UnityEngine;
using Xunit;

public class PeopleTweenTests : SceneTest
{
    [Fact]
    public void TweenReachesTheColourThenRefreshesThePopulation()
    {
        Player.Current = new Player { Population = 42 };
        GameObject ui = new GameObject("UI");
        UILabel label = ui.AddComponent<UILabel>();
        ui.AddComponent<UIMainInterface>().population = label;
        PeopleTween person = new GameObject("Person").AddComponent<PeopleTween>();

        person.StartTween(Color.red);
        person.StartTween(Color.red);
        Run(0.46f);
        Assert.Null(label.text);

        Run(0.06f);
        Assert.Equal(Color.red, person.GetComponent<TweenColor>().value);
        Assert.Equal("42", label.text);
    }
}
