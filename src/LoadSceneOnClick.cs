/*
 * Loads the scene named by SceneName when the object receives an OnClick message.
 */
using UnityEngine;

public class LoadSceneOnClick : MonoBehaviour
{
	public string SceneName;

	void OnClick()
	{
		Application.LoadLevel(SceneName);
	}
}
