using UnityEngine;

/// <summary>
/// Draws LeftUpText in the top left corner.
/// </summary>
public class UserInterface : MonoBehaviour
{
	public static UserInterface Instance;
	
	public string LeftUpText = string.Empty;
	
	void Awake()
	{
		Instance = this;
	}
	
	void OnGUI()
	{
		GUI.Label(new Rect(0, 0, Screen.width * 0.3f, Screen.height * 0.1f), LeftUpText);
	}
}
