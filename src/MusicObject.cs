/*
 * Keeps one music object alive across scene loads and sets its AudioSource volume from the saved
 * music setting.
 */
using UnityEngine;

public class MusicObject : MonoBehaviour
{
	void Start()
	{
		MusicObject_OnMusicValueChanged();

		if (FindObjectsOfType<MusicObject>().Length > 1)
			Destroy(gameObject);

		DontDestroyOnLoad(gameObject);
	}

	public void MusicObject_OnMusicValueChanged()
	{
		GetComponent<AudioSource>().volume = UserInterface.MusicVolume;
	}
}
