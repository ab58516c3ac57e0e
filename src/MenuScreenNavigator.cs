/*
 * On click, slides out the nearest MenuScreen on this object or its ancestors and slides in
 * NextScreen, both in the Forward direction.
 */
using UnityEngine;


public class MenuScreenNavigator : MonoBehaviour 
{
	public MenuScreen NextScreen;
	public bool Forward = true;
	
	private MenuScreen parentScreen;
	
	void Awake()
	{
		parentScreen = GetParentMenuScreen(gameObject);
		
		if(parentScreen == null)
			Debug.LogError("A parent MenuScreen was not found.");
	}
	
	protected virtual void OnClick()
	{
		parentScreen.FadeOut(Forward);
		NextScreen.FadeIn(Forward);
	}

	/// <summary>
	/// Recurses up through parents and returns null at the root, which Awake logs as an error.
	/// </summary>
	private MenuScreen GetParentMenuScreen(GameObject parent)
	{
		if(parent.GetComponent<MenuScreen>())
			return parent.GetComponent<MenuScreen>();

		if(parent.transform.parent == null)
			return null;
			
		return GetParentMenuScreen(parent.transform.parent.gameObject);
	}
}
