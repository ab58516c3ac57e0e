/*
 * Turns each spawned pickup into a letter: with probability PositiveItemProbability it shows one
 * of the current word's letters still needed, otherwise a letter of the alphabet absent from the
 * word. StartNewWord must be called before spawning so both letter pools exist. Picking a needed
 * letter removes one occurrence from the pool and lights it on the WordIndicator; once the pool is
 * empty, OnWordCompleted fires with the indicator's text. Its pick handler replaces the base one,
 * so this spawner's own OnItemPicked is not raised.
 */
using System;
using UnityEngine;

public class LettersManager : PickableItemsSpawner
{
	public delegate void NegativeLetterHandler(Vector3 itemPos);
	public event NegativeLetterHandler OnNegativeLetter;
	public delegate void WordCompletedHandler(string word);
	public event WordCompletedHandler OnWordCompleted;
	public delegate void PositiveLetterHandler(string letter);
	public event PositiveLetterHandler OnPositiveLetter;
	public delegate void WordEventHandler(string word);
	public event WordEventHandler OnNewWord;

	private const string ALPHABET = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

	public WordIndicator WordIndicator;
	public AudioClip PositiveLetterAudioClip;
	public AudioClip NegativeLetterAudioClip;
	public AudioClip WordCompleteAudioClip;

	public Transform Player;
	public double PositiveItemProbability = 0.5;

	private char[] _goodCharacters;
	private char[] _badCharacters;
	private static System.Random _random = new System.Random();

	public void StartNewWord(string word)
	{
		_goodCharacters = word.ToCharArray();
		// Splitting the alphabet on the word's letters drops them: "CAT" yields "B",
		// "DEFGHIJKLMNOPQRS" and "UVWXYZ", concatenated to "BDEFGHIJKLMNOPQRSUVWXYZ". Only exact
		// uppercase matches are removed.
		string characters = String.Concat(ALPHABET.Split(_goodCharacters,System.StringSplitOptions.RemoveEmptyEntries));
		_badCharacters = characters.ToCharArray();

		WordIndicator.StartNewWord(word);

		if (OnNewWord != null)
			OnNewWord(word);
	}

	protected override PickableItem SpawnItem()
	{
		PickableItem spawnedItem = base.SpawnItem();

		string charStr;
		
		if(_random.NextDouble() < PositiveItemProbability)
		{
			// Drawn from the remaining letters, so a letter that occurs twice in the word is twice
			// as likely, and collected letters stop appearing.
			charStr = _goodCharacters[UnityEngine.Random.Range(0, _goodCharacters.Length)].ToString();
			spawnedItem.tag = "ItemPositive";
		}
		else
		{
			charStr = _badCharacters[UnityEngine.Random.Range(0, _badCharacters.Length)].ToString();
			spawnedItem.tag = "ItemNegative";
			spawnedItem.gameObject.layer = 11;

		}
		tk2dTextMesh textMesh = spawnedItem.GetComponentInChildren<tk2dTextMesh>();
		textMesh.text = charStr;
		textMesh.Commit();

		return spawnedItem;
	}

	protected override void HandleOnItemPicked(Collider item, Collider otherItem)
	{
		// After StopSpawn, contacts are ignored entirely, so items neither score nor get destroyed
		// here.
		if(!_spawning)
			return;
		
		if(otherItem.CompareTag("Player"))
		{
			switch(item.tag)
			{
			case "ItemPositive":
				string letterPicked = item.GetComponentInChildren<tk2dTextMesh>().text;
				// A letter already collected is not found; nothing is counted, but the item is
				// still destroyed below.
				int letterIndex = Array.IndexOf(_goodCharacters, letterPicked[0]);
				if(letterIndex != -1)
				{
					System.Collections.Generic.List<char> list = new System.Collections.Generic.List<char>(_goodCharacters);
					// List.Remove drops only the first occurrence, so "BOOK" needs two O pickups.
					list.Remove(letterPicked[0]);
					_goodCharacters = list.ToArray();

					WordIndicator.ActivateLetter(letterPicked[0]);

					if(OnPositiveLetter != null)
						OnPositiveLetter(letterPicked);
					
					AudioController.Play(PositiveLetterAudioClip.name);
				}

				if(_goodCharacters.Length == 0)
				{
					if(OnWordCompleted != null)
						OnWordCompleted(WordIndicator.CurrentWord.text);

					AudioController.Play(WordCompleteAudioClip.name);
				}

				break;

			case "ItemNegative":
				AudioController.Play(NegativeLetterAudioClip.name);

				if(OnNegativeLetter != null)
					OnNegativeLetter(item.transform.position);

				break;
				
			}

			item.SendMessage("DestroyWithAnimation");
		}

		// Magnet contact makes the item stop falling and move toward Player each frame.
		if(otherItem.CompareTag("Magnet"))
		{
			item.SendMessage("StopFalling", SendMessageOptions.DontRequireReceiver);
			item.SendMessage("StartFollow", Player, SendMessageOptions.DontRequireReceiver);
		}

		if(otherItem.CompareTag("Wall") || otherItem.CompareTag("Shield"))
		{
			item.SendMessage("DestroyWithoutAnimation");
		}
	}
}
