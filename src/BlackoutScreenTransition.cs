/*
 * Full-screen fade to black: Awake sets up a tween on the CanvasGroup alpha and hides the object.
 * The routine fades in, runs onSwap while the screen is covered, then fades out and deactivates
 * the object.
 */
using System.Collections;
using UnityEngine;

public class BlackoutScreenTransition : ScreenTransition
{

	public static BlackoutScreenTransition instance;

	CanvasGroup canvasGroup;
	FloatLinearTweener alphaTweener;

	protected override void Awake()
	{
		base.Awake();

		instance = this;
		canvasGroup = GetComponent<CanvasGroup>();
		
		alphaTweener = gameObject.AddComponent<FloatLinearTweener>();
		alphaTweener.Set(0, 0, 1, 2.5f, 1.5f, delegate(float value) { canvasGroup.alpha = value; }, null);
		alphaTweener.ResetToBeginning();

		gameObject.SetActive(false);
	}

	void OnDestroy()
	{
		instance = null;
	}

	protected override IEnumerator TransitionRoutine(ScreenTransition.EventHandler onSwap)
	{
		done = false;

		alphaTweener.PlayForward();
		while (alphaTweener.value < 1)
		{
			yield return null;
		}

		yield return null;

		if (onSwap != null)
		{
			onSwap();
		}

		yield return null;

		// Set before the fade-out starts, so code waiting on done resumes while the overlay is
		// still clearing.
		done = true;
		alphaTweener.PlayReverse();
		while (alphaTweener.value > 0)
		{
			yield return null;
		}

		gameObject.SetActive(false);
	}
}
