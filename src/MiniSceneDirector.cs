using UnityEngine;

/// <summary>
/// Keeps one mini-scene on at a time and moves on to the next, wrapping round.
/// </summary>
public class MiniSceneDirector : MonoBehaviour
{
	public static MiniSceneDirector Instance;
	
	public GameObject[] scenes;
	
	int current = 0;
	
	void Awake()
	{
		Instance = this;
	}
	
	public void NextScene()
	{
		scenes[current].SetActive(false);
		current = (current + 1) % scenes.Length;
		scenes[current].SetActive(true);
		// A platform scene that comes round again starts its arrival anew.
		AnimateTrain train = scenes[current].GetComponent<AnimateTrain>();
		if(train != null)
		{
			train.Reload();
		}
	}
}
