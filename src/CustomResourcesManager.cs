using UnityEngine;

/// <summary>
/// Raises NewSceneEvent each time a level has been loaded.
/// </summary>
public class CustomResourcesManager : MonoBehaviour
{
	public static CustomResourcesManager Instance;
	
	public event EmptyEventHandler NewSceneEvent;
	
	void Awake()
	{
		Instance = this;
	}
	
	void OnLevelWasLoaded(int level)
	{
		if(NewSceneEvent != null)
		{
			NewSceneEvent();
		}
	}
}
