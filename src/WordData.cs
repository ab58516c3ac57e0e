using UnityEngine;

/// <summary>
/// A word to catch and the scenery objects that finishing it brings into the level.
/// </summary>
[System.Serializable]
public class WordData
{
	public string Word;
	public GameObject[] GObjects;
}
