/*
 * Persistent singleton that shows frames per second in a Text element, counting frames and
 * refreshing the figure every half second of real time. Start keeps the first instance and
 * destroys later copies. Initialize applies the font settings and sets the first deadline.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayFps : MonoBehaviour {
	
	private const float fpsMeasurePeriod = 0.5f;
	private const string display = "Fps: {0}";

	private static DisplayFps _instance;

	[SerializeField]
	private Text textFps;

	[SerializeField]
	private int fontSize;

	[SerializeField]
	private Color fontColor;
	
	private int fpsAccumulator = 0;
	private float fpsNextPeriod = 0;
	private int currentFps;
	
	void Start()
	{
		if(Instance == null) {
			DontDestroyOnLoad(gameObject);
			Instance = this;
			Initialize();
		}
		else if(Instance != this) {
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
		fpsAccumulator++;
		if (Time.realtimeSinceStartup > fpsNextPeriod)
		{
			// Frames in one period divided by its length, so 30 frames in 0.5 s shows 60.
			currentFps = (int) (fpsAccumulator / fpsMeasurePeriod);
			fpsAccumulator = 0;
			// Adding the period to the old deadline rather than to the current time keeps the
			// periods evenly spaced.
			fpsNextPeriod += fpsMeasurePeriod;
			textFps.text = string.Format(display, currentFps);
		}
	}

	public static DisplayFps Instance {
		get { 
			return _instance;
		}
		private set {
			_instance = value;
		}
	}
	private void Initialize() {
		if(textFps == null) {
			Debug.LogError("Text is NULL");
		}
		else {
			if(fontSize <= 0) {
				Debug.LogError("Size is Invalid");
			}
			else {
				textFps.fontSize = fontSize;
			}
		
			if(fontColor.Equals(Color.clear)) {
				Debug.LogError("Color not Set");
			}
			else {
				textFps.color = fontColor;
			}
		}
		fpsNextPeriod = Time.realtimeSinceStartup + fpsMeasurePeriod;

	}
}
