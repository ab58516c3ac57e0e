using UnityEngine;

/// <summary>
/// One stage of a level: its words in order, the clock's seconds and the chance that a falling
/// letter belongs to the word.
/// </summary>
[System.Serializable]
public class StageData
{
	public WordData[] Words;
	public float TotalTime = 60f;
	public double PositiveItemProbability = 0.5;
}
