/*
 * Keeps the attached camera's field of view matched to the GUI manager's landscape or portrait
 * orientation.
 */
using Mimenia.SDK.GUI;
using UnityEngine;

public class CameraPortrait : MonoBehaviour {
	Camera cam;
	public float LandscapeFOV = 5;
	public float PortraitFOV = 12;

	void Awake () {
		cam = GetComponent<Camera>();
	}
	
	void OnEnable () {
		GUIManager.OnDimentionChangeGlobal += CheckDimension;
		// Applies the current orientation at once instead of waiting for the next change event.
		CheckDimension();
	}
	
	void OnDisable () {
		GUIManager.OnDimentionChangeGlobal -= CheckDimension;
	}
	
	void CheckDimension () {
		// The field stays null when the object has no Camera component.
		if (cam == null)return;
		cam.fieldOfView = GUIManager.isLandscape ? LandscapeFOV : PortraitFOV;
	}
}
