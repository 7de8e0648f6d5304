/*
 * Wraps an automated train's door animations and its hand-off to NavTrain. OpenDoors and
 * CloseDoors pick the left or right clip, and any door value other than Left uses the right-side
 * clip. Launch(true) makes the body physical, turns on the lights and enables NavTrain with a
 * speed multiplier and no brake friction; Launch(false) makes it kinematic and disables NavTrain.
 */
using UnityEngine;

public class AutoTrain : MonoBehaviour
{
	public NavTrain trainNT;
	
	public Animation anim;
	
	public GameObject lights;
	
	public AnimationClip openLeftDoors;
	public AnimationClip closeLeftDoors;
	public AnimationClip openRightDoors;
	public AnimationClip closeRightDoors;
	
	public float maxSpeedMult = 10;
	
	void Start()
	{
		if(trainNT == null)
		{
			trainNT = this.gameObject.GetComponent<NavTrain>();
		}
	}
	
	void Update()
	{
		
	}
	
	public void OpenDoors(Door doors)
	{
		if(doors == Door.Left)
		{
			anim.clip = openLeftDoors;
			anim.Play();
		}else{
			anim.clip = openRightDoors;
			anim.Play();
		}
	}
	
	public void CloseDoors(Door doors)
	{
		if(doors == Door.Left)
		{
			anim.clip = closeLeftDoors;
			anim.Play();
		}else{
			anim.clip = closeRightDoors;
			anim.Play();
		}
	}
	
	public void Launch(bool doLaunch)
	{
		lights.SetActive(doLaunch);
		if(doLaunch)
		{
			rigidbody.isKinematic = false;
			trainNT.cnp += trainNT.npInc*3;
			trainNT.enabled = true;
			trainNT.maxSpeedMult = maxSpeedMult;
            trainNT.maxBrakeFrictionMult = 0;
		}else{
			rigidbody.isKinematic = true;
			trainNT.enabled = false;
			trainNT.maxSpeedMult = 0;
		}
	}
}
