/*
 * Draws the driving controls for a NavTrain-driven train. Each GUI pass writes the current speed
 * to the shared UI text and binds two vertical sliders directly to NT's speed and brake
 * multipliers. It also shows a boost toggle that plays a sound when switched on. Start lays out
 * the controls from the screen size, and OnDisable clears the speed text.
 */
using UnityEngine;

public class CameraNT : MonoBehaviour 
{
	private Rect switchCameraButtonRect;
    
	private Rect sliderAccelRect;
	public GUIStyle sliderAccel;
	public GUIStyle thumbAccel;
	
	private Rect sliderBrakeRect;
	public GUIStyle sliderBrake;
	public GUIStyle thumbBrake;
	
	public GUIStyle textStyle;
    
	private Rect reversButtonRect;
    private Rect boostButtonRect;
	
	public GUIStyle boostEnabled;
	public GUIStyle boostDisabled;
	
	public GUIStyle reversEnabled;
	public GUIStyle reversDisabled;
	
	public NavTrain NT;
	
	private bool isFirstPerson = false;

	private float x;
	private float y;
	
	Transform tform;
	
	int currentLoopedSound;
	
	bool breaked = false;
	
	float breakDelay = 3f;
	
	void Start()
	{
		currentLoopedSound = Random.Range(1, 4);
		tform = transform;
		x = tform.eulerAngles.y;
		y = tform.eulerAngles.x;
		
		float sliderWidth = (Screen.width * 0.05f);
		float sliderHeight = (Screen.height * 0.40f);
		
		// Buttons are an eighth of the shorter screen side; for example, 1280x720 gives 90-pixel
		// squares.
		float buttonSize = Mathf.Min(Screen.width, Screen.height) / 8f;
		
		sliderAccelRect = new Rect(Screen.width * 0.1f, Screen.height * 0.35f, sliderWidth, sliderHeight);
		sliderBrakeRect = new Rect(Screen.width * 0.85f, Screen.height * 0.35f, sliderWidth, sliderHeight);
		reversButtonRect = new Rect(Screen.width * 0.1f, Screen.height * 0.1f, buttonSize, buttonSize);
		boostButtonRect = new Rect(Screen.width * 0.085f, Screen.height * 0.2f, buttonSize, buttonSize);
		thumbAccel.fixedWidth = sliderWidth;
		// Each thumb spans the slider width and a tenth of its height.
		thumbAccel.fixedHeight = sliderHeight / 10;
		thumbBrake.fixedWidth = sliderWidth;
		thumbBrake.fixedHeight = sliderHeight / 10;
	}
	
	void OnGUI ()
	{
		// Shows the velocity in m/s converted to km/h.
		UserInterface.Instance.LeftUpText = Mathf.RoundToInt(NT.rigidbody.velocity.magnitude * 3.6f) + " km/h";
		
		// A topValue of 1 and a bottomValue of 0 put full speed at the top of the slider; the
		// returned value is written back every GUI pass, so the slider and NT stay in step.
		NT.maxSpeedMult = GUI.VerticalSlider(sliderAccelRect, NT.maxSpeedMult, 1.0f, 0.0f, sliderAccel, thumbAccel);
		
		NT.maxBrakeFrictionMult = GUI.VerticalSlider(sliderBrakeRect, NT.maxBrakeFrictionMult, 1.0f, 0.0f, sliderBrake, thumbBrake);
		
		if(NT.boostEnabled)
		{
			if(GUI.Button(boostButtonRect, string.Empty, boostEnabled))
            {
				NT.boostEnabled = false;
			}
		}else{
			if(GUI.Button(boostButtonRect, string.Empty, boostDisabled))
            {
				NT.boostEnabled = true;
				SoundPlayer.PlaySound("nabiraet skorost");
			}
		}
	}
	
	void OnDisable()
	{
		UserInterface.Instance.LeftUpText = string.Empty;
	}
}
