using UnityEngine;

public static class SoundPlayer
{
	/// <summary>
	/// Plays the clip of that name from Resources.
	/// </summary>
	public static void PlaySound(string name)
	{
		AudioSource.PlayClipAtPoint(Resources.Load(name) as AudioClip, Vector3.zero);
	}
}
