/*
 * Runs a hand-operated station stop: the train eases toward Target each fixed step, and once it is
 * within 0.05 units OnGUI shows a door button. The first press plays the open clip and queues each
 * passenger's move animation. After five seconds open, a second press closes the doors, and two
 * seconds later FixedUpdate asks the mini scene director for the next scene. Reload puts the
 * train, the door state and the passengers back at the start.
 */
using UnityEngine;

public class AnimateTrain : MonoBehaviour 
{
    public Transform Target;
	private Vector3 startPos;
    
	private Rect doorButtonRect;
    private bool? doorsIsOpen = null;
    
    private float doorTimer = 0;
    
    private Transform tform;

    public Texture2D openDoorTexture;
    public Texture2D closeDoorTexture;
    
    private GUIStyle buttonStyle;
    
    public AnimationClip openDoors;
    public AnimationClip closeDoors;
    
    public Animation[] peopleAnimations;
    
	void Awake()
    {
        tform = transform;
        startPos = tform.position;
        doorsIsOpen = null;
        
        // The button is 15% of the screen in each direction, near the top-left corner, and is
        // sized once here.
        doorButtonRect = new Rect(Screen.width * 0.025f, Screen.height * 0.05f, Screen.width * 0.15f, Screen.height * 0.15f);
        
        buttonStyle = new GUIStyle();
        buttonStyle.alignment = TextAnchor.MiddleCenter;
    }

	void Start ()
	{
		SoundPlayer.PlaySound("metroarrive");
		SoundPlayer.PlaySound("signal_arrive");
	}

    void FixedUpdate()
    {
        tform.position = Vector3.Lerp(tform.position, Target.position, Time.deltaTime);
        
        if(doorsIsOpen == true)
        {
            doorTimer += Time.deltaTime;
        }
        
        if(doorsIsOpen == false)
        {
            doorTimer += Time.deltaTime;
            
            if(doorTimer > 2)
            {
                MiniSceneDirector.Instance.NextScene();
            }
        }
    }
    
    public void Reload()
    {
        Debug.Log("reload");
        doorsIsOpen = null;
        
        foreach(Animation anim in peopleAnimations)
        {
            anim.Play("init");
        }
        
        tform.position = startPos;
    }
    
	void OnGUI ()
	{
		if(Vector3.Distance(tform.position, Target.position) < 0.05f)
        {
            // The button shows only before the doors open or once they have been open more than
            // five seconds; during the first five seconds and after closing it stays hidden.
            if(
                doorsIsOpen != null
                &&
                !(doorsIsOpen == true && doorTimer > 5)
            )
            {
                return;
            }
            
            // Null and false both show the open texture; only open doors show the close texture.
            Texture2D tex = (doorsIsOpen == null)?openDoorTexture:(doorsIsOpen == true)?closeDoorTexture:openDoorTexture;
            
			if(GUI.Button(doorButtonRect, tex, buttonStyle))
            {
                if(doorsIsOpen == null)
                {
                    animation.clip = openDoors;
                    animation.Play();
                    foreach(Animation anim in peopleAnimations)
                    {
                        anim.PlayQueued("move");
                    }
                    
                    doorsIsOpen = true;
                    doorTimer = 0;
                }
                else if(doorsIsOpen == true)
                {
                    animation.clip = closeDoors;
                    animation.Play();
                    
                    doorsIsOpen = false;
                    doorTimer = 0;
                }
            }
        }
    }
}
