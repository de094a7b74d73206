/*
 * Base for screen transitions: the object starts inactive, and StartTransition activates it and
 * runs the subclass's coroutine with the onSwap callback.
 */
using System.Collections;
using UnityEngine;

public abstract class ScreenTransition : MonoBehaviour {

	public bool done { get; protected set; }

	public delegate void EventHandler ();

	protected GameObject gameObject;

	private IEnumerator runningRoutine;

	protected virtual void Awake () {
		gameObject = base.gameObject;
		gameObject.SetActive (false);
	}

	public void StartTransition (EventHandler onSwap) {
		if (!gameObject.activeSelf) {
			gameObject.SetActive (true);
		}
		// A repeat call stops the running coroutine first, so only the newest transition runs.
		if (runningRoutine != null) {
			StopCoroutine (runningRoutine);
		}
		runningRoutine = TransitionRoutine (onSwap);
		StartCoroutine (runningRoutine);
	}

	protected abstract IEnumerator TransitionRoutine (EventHandler onSwap);
}
