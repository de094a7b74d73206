/*
 * Fades this object's color to a target over half a second, then asks the main interface to
 * refresh its population values.
 */
using UnityEngine;

public class PeopleTween : MonoBehaviour
{
	private TweenColor tweenColor;

	void Awake()
	{
		if (!tweenColor)
			tweenColor = gameObject.AddComponent<TweenColor>();
	}

	public void StartTween(Color color)
	{
		if (!tweenColor) return;

		// Clearing first keeps repeated calls from stacking up duplicate refresh callbacks.
		tweenColor.onFinished.Clear();
		tweenColor.onFinished.Add(new EventDelegate(delegate
			{
				UIMainInterface.MainInterface.Population_OnValuesGlobalChanged();
			}));
		TweenColor.Begin(gameObject, 0.5f, color);
	}
}
