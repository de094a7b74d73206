#region

using System.Linq;
using UnityEngine;

#endregion

/// <summary>
/// Time. Provides access to time-related items.
/// </summary>
public class Time : MonoBehaviour
{

	/// <summary>
	/// The interval in seconds from the last frame to the current one (Read Only). If the value of Time.timeScale i
	///s greater than 1, the value of Time.deltaTime increases. If Time.timeScale is less than 1, the value of Time.deltaTime 
	///decreases.
	/// </summary>
	public static float deltaTime;

	/// <summary>
	/// The SmoothDeltaTime gives you a smoothed Time.deltaTime value over a number of frames.
	/// </summary>
	public static float smoothDeltaTime;

	/// <summary>
	/// The interval in seconds from the last frame to the current one, not affected by Time.timeScale (Read Only).
	/// </summary>
	public static float unscaledDeltaTime;

	/// <summary>
	/// Copies Unity's per-frame values into static fields once per Update, so readers see the value
	/// from the last time this component updated, not a live query; reads made before this
	/// component's first Update return 0.
	/// </summary>
	void Update()
	{
		// Scaled by timeScale: with timeScale 0.5 and a 0.02 s frame this stores 0.01.
		deltaTime = UnityEngine.Time.deltaTime;
		smoothDeltaTime = UnityEngine.Time.smoothDeltaTime;
		// Not scaled, so with timeScale 0 this still reports the real frame interval, such as
		// 0.016.
		unscaledDeltaTime = UnityEngine.Time.unscaledDeltaTime;
	}

	/// <summary>
	/// The time at which the currently executing frame started. This is the time in seconds since 
	///the start of the application. Time.delta is the deltaTime and is affected by the timeScale property adjustment.
	///Use Time.unscaledTime instead to get the time that the UnityEngine is running, not affected by time scale.
	/// </summary>
	public static float time
	{
		// Unlike the cached delta fields, these getters forward to Unity on every read and are
		// always current.
		get { return UnityEngine.Time.time; }
	}
	/// <summary>
	/// A value that reflects the time at the beginning of the current frame, expressed in seconds since the start of the application and is not affected by Time.timeScale (Read Only).
	/// </summary>
	public static float unscaledTime
	{
		get { return UnityEngine.Time.unscaledTime; }
	}

	/// <summary>
	/// The real time in seconds since the game started (Read Only).
	/// </summary>
	public static float realtimeSinceStartup
	{
		get { return UnityEngine.Time.realtimeSinceStartup; }
	}

	/// <summary>
	/// The scale at which the time is passing. This can be used for slow motion effects.
	/// </summary>
	public static float timeScale
	{
		get { return UnityEngine.Time.timeScale; }
		// Setting 0 pauses scaled time, which also freezes time and deltaTime for everything that
		// reads them.
		set { UnityEngine.Time.timeScale = value; }
	}

	/// <summary>
	/// The time this frame has started (Read Only). This is the time in seconds since the last level has been loaded.
	/// </summary>
	public static float timeSinceLevelLoad
	{
		get { return UnityEngine.Time.timeSinceLevelLoad; }
	}

	/// <summary>
	/// The maximum time a frame can take. Physics and other fixed frame rate updates (like MonoBehaviour's FixedUpdate) 
	///will be performed only for this duration of time per frame.
	/// </summary>
	public static float maximumDeltaTime
	{
		get { return UnityEngine.Time.maximumDeltaTime; }
		set { UnityEngine.Time.maximumDeltaTime = value; }
	}

	/// <summary>
	/// Slows game playback time to allow screenshots to be saved between frames.
	/// </summary>
	public static int captureFramerate
	{
		get { return UnityEngine.Time.captureFramerate; }
		set { UnityEngine.Time.captureFramerate = value; }
	}

	/// <summary>
	/// The total number of frames that have passed (Read Only).
	/// </summary>
	public static int frameCount
	{
		get { return UnityEngine.Time.frameCount; }
	}
}
