/*
 * Scripts a station stop for an automated train. Each fixed step eases the train toward a target
 * and opens the doors on arrival. It closes them after five seconds, then two seconds later
 * advances the mini scene and relaunches the train. The nullable flag orders the phases: null
 * before arrival, true while open, false while closing.
 */
using UnityEngine;

public class AnimateAutoTrain : MonoBehaviour 
{
	public Transform target;
	public AutoTrain train;
	public GameObject dynamicBounds;
    public Door doors;
    
    float doorTimer = 0;
	Transform tform;
	bool? doorsIsOpen = null;
	bool launched = false;
	
	void OnEnable()
	{
		dynamicBounds.SetActive(true);
		doorsIsOpen = null;
		train.Launch(false);
		tform = train.transform;
		doorTimer = 0.0f;
		launched = false;
	}

	void FixedUpdate()
	{
		// Once relaunched, the train is left to NavTrain until the scene is enabled again.
		if(launched)
		{
			return;
		}
		// Each step covers only a fraction of the remaining gap, so the approach ends at the 0.05
		// distance check.
		tform.position = Vector3.Lerp(tform.position, target.position, Time.deltaTime);
		if(Vector3.Distance(tform.position, target.position) < 0.05f)
		{
			if(doorsIsOpen == null)
			{
				train.OpenDoors(doors);				
				doorsIsOpen = true;
				doorTimer = 0;
				dynamicBounds.SetActive(false);
			}
		}
		if(doorsIsOpen == true)
		{
			doorTimer += Time.deltaTime;
		}
		if(doorsIsOpen == true && doorTimer > 5)
		{
			train.CloseDoors(doors);
			doorsIsOpen = false;
			doorTimer = 0;
		}
		if(doorsIsOpen == false)
		{
			doorTimer += Time.deltaTime;
			// Past 2 seconds this fires once per enable.
			if(doorTimer > 2)
			{
				dynamicBounds.SetActive(true);
				MiniSceneDirector.Instance.NextScene();
				train.Launch(true);
				launched = true;
			}
		}
	}
}
