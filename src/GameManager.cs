/*
 * Runs one level of the word game: it reads the saved stage, subscribes to the events of the
 * letter spawner, word indicator, power-up spawner, clock and stage indicator, and reacts to them.
 * Control passes StartGame → StartNewStage → stage indicator animation ends → StartNewWord → word
 * splash ends → spawning and clock run → word completed → pickups destroyed, clock paused and the
 * word's objects animated in → completed animation ends → next word, next stage or EndLevel. Stage
 * progress and unlock flags are written to PlayerPrefs as each stage starts. Awake must run before
 * these events fire, since it does the subscribing.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	/// <summary>
	/// Set by the first Awake only; a second instance logs a warning but still subscribes and runs,
	/// while Instance keeps returning the first.
	/// </summary>
	private static GameManager _instance;
	public PlayerManager PlayerManager;
	public LettersManager LettersManager;
	public PickableItemsSpawner PowerupsSpawner;
	public PrepareSplash PrepareSplash;
	public RadialClock RadialClock;
	public GameOverMenu GameOverMenu;
	public LevelCompleteMenu LevelCompleteMenu;
	public LevelCompleteMenu GameCompleteMenu;
	public StageIndicator StageIndicator;

	public AudioClip LevelMusic;
	public GameObject TimeLost;
	public GameObject TimeWon;

	/// <summary>
	/// Saved to PlayerPrefs in Awake and used in the unlock key and in EndLevel's choice of menu.
	/// </summary>
	public int CurrentLevel = 1;

	public float TimeDecrement = 3f;
	public float PowerupTimeValue = 15f;
	public float WordCompleteDelay = 1f;
	
	public StageData[] Stages;
	
	private int _totalStages;
	private int _currentStage;
	private int _totalWordsOnCurrentStage;
	private int _currentWordIndex;

	public static GameManager Instance
	{
		get { return _instance; }
	}

	void Awake()
	{
		if (_instance == null)
			_instance = this;
		else
			Debug.LogWarning("There should only be one of these");

		_totalStages = Stages.Length;
		// GetInt returns 0 when the key has never been saved, so a first run starts at stage index
		// 0.
		_currentStage = PlayerPrefs.GetInt("CurrentStage");

		LettersManager.OnWordCompleted += HandleOnWordCompleted;
		LettersManager.OnNegativeLetter += HandleOnNegativeLetter;
		LettersManager.WordIndicator.OnNewWordSplashAnimEnded += HandleOnNewWordSplashAnimEnded;
		LettersManager.WordIndicator.OnWordCompletedAnimEnded += HandleOnWordCompletedAnimEnded;
		PowerupsSpawner.OnItemPicked += HandlePowerupsSpawnerOnItemPicked;
		RadialClock.OnTimeOver += HandleRadialClockOnTimeOver;
		StageIndicator.OnAnimEnded += HandleStageIndicatorAnimEnded;
		StageIndicator.TotalStages = _totalStages;

		// UnlockableItem's Awake moves each object below the view as soon as it is added, so every
		// stage's objects start hidden.
		for(int s=0; s<_totalStages; s++)
		{
			for(int w=0; w<Stages[s].Words.Length; w++)
			{
				for(int o=0; o<Stages[s].Words[w].GObjects.Length; o++)
				{
					Stages[s].Words[w].GObjects[o].AddComponent<UnlockableItem>();
				}
			}
		}

		if(PlayerPrefs.GetInt("SoundToggle") == 0)
		{
			AudioController.SetGlobalVolume(0f);
		}
		
		// TutorialManager builds the scene name "Level" + this value when it loads a level.
		PlayerPrefs.SetInt("CurrentLevel", CurrentLevel);
		PlayerPrefs.Save();
	}
	
	// Use this for initialization
	void Start()
	{
		// Stages before the saved one were already finished, so their objects jump straight to
		// their final position without animation.
		for(int s=0; s<_currentStage; s++)
		{
			for(int w=0; w<Stages[s].Words.Length; w++)
			{
				for(int o=0; o<Stages[s].Words[w].GObjects.Length; o++)
				{
					Stages[s].Words[w].GObjects[o].SendMessage("Activate");
				}
			}
		}

		PrepareSplash.Play();
	}

	public void StartGame()
	{
		//Start music if it has had another one
		if(LevelMusic != null)
		{
			AudioController.PlayMusic(LevelMusic.name);
		}
		
		//Start level
		StartNewStage(_currentStage);
	}

	public void PauseGame()
	{
		// A time scale of zero also freezes the Invoke delays and Time.deltaTime-driven movement
		// used elsewhere.
		Time.timeScale = 0;
	}

	public void ResumeGame()
	{
		Time.timeScale = 1;
	}

	public void EndGame()
	{
		RadialClock.PauseTimer();
		LettersManager.StopSpawn();
		PowerupsSpawner.StopSpawn();

		PlayerManager.Stop();
	}

	private void StartNewStage(int stageIndex)
	{
		// Spawning is stopped before the stage data is swapped so no pickup spawns with the
		// previous stage's probability.
		_currentStage = stageIndex;

		LettersManager.StopSpawn();
		PowerupsSpawner.StopSpawn();

		_totalWordsOnCurrentStage = Stages[_currentStage].Words.Length;
		_currentWordIndex = 0;

		RadialClock.TotalTime = Stages[_currentStage].TotalTime;
		RadialClock.Reset();
		RadialClock.PauseTimer();

		LettersManager.PositiveItemProbability = Stages[_currentStage].PositiveItemProbability;

		// The indicator shows a one-based number, so stage index 0 appears as 1.
		StageIndicator.StartAnimation(_currentStage + 1);
		
		PlayerPrefs.SetInt("CurrentStage", _currentStage);
		// For example, level 1 reaching stage index 2 writes the key "Unlocked_1_2".
		PlayerPrefs.SetInt("Unlocked_" + CurrentLevel + "_" + _currentStage, 1);
		PlayerPrefs.Save();
	}

	private void StartNewWord()
	{
		LettersManager.StopSpawn();
		PowerupsSpawner.StopSpawn();

		// Uses the word at _currentWordIndex; spawning resumes only in
		// HandleOnNewWordSplashAnimEnded.
		LettersManager.StartNewWord(Stages[_currentStage].Words[_currentWordIndex].Word);
	}

	void EndLevel()
	{
		if(CurrentLevel == 3)
		{
			GameCompleteMenu.Show();
		}
		else
		{
			LevelCompleteMenu.Show();
		}
	}

	void DestroyAllPickableItems()
	{
		GameObject[] items;

		// Only objects carrying one of these five tags are removed; anything else already spawned
		// stays in the scene.
		items = GameObject.FindGameObjectsWithTag("ItemNegative");
		foreach(GameObject go in items)
			Destroy(go);

		items = GameObject.FindGameObjectsWithTag("ItemPositive");
		foreach(GameObject go in items)
			Destroy(go);

		items = GameObject.FindGameObjectsWithTag("PowerupMagnet");
		foreach(GameObject go in items)
			Destroy(go);

		items = GameObject.FindGameObjectsWithTag("PowerupTime");
		foreach(GameObject go in items)
			Destroy(go);

		items = GameObject.FindGameObjectsWithTag("PowerupShield");
		foreach(GameObject go in items)
			Destroy(go);

	}

	void HandleStageIndicatorAnimEnded ()
	{
		StartNewWord();
	}

	void HandleOnNewWordSplashAnimEnded()
	{
		LettersManager.StartSpawn();
		PowerupsSpawner.StartSpawn();
		
		// Every new word adds PowerupTimeValue seconds, the same amount the time power-up gives.
		RadialClock.AddTime(PowerupTimeValue);
		RadialClock.ResumeTimer();
	}

	void HandleOnWordCompletedAnimEnded()
	{
		// With three words on a stage, the index goes 1 and 2 (next word after WordCompleteDelay),
		// then 3 equals the total and the stage advances.
		_currentWordIndex++;

		if(_currentWordIndex == _totalWordsOnCurrentStage)
		{
			_currentStage++;

			if(_currentStage == _totalStages)
			{
				// Invoke finds the method by its name string, so renaming EndLevel or StartNewWord
				// stops these calls without a compile error.
				Invoke("EndLevel", 5f);
			}
			else
			{
				StartNewStage(_currentStage);
			}
		}
		else
		{
			Invoke("StartNewWord", WordCompleteDelay);
		}
	}

	void HandlePowerupsSpawnerOnItemPicked (Collider item, Collider otherItem)
	{
		if(otherItem.CompareTag("Player"))
		{
			// Tags not listed get no effect but are still destroyed below.
			switch(item.tag)
			{
			case "PowerupTime":
				Instantiate(TimeWon, item.transform.position, Quaternion.identity);
				RadialClock.AddTime(PowerupTimeValue);
				break;

			case "PowerupShield":
				PlayerManager.ActivateShield();
				break;

			case "PowerupMagnet":
				PlayerManager.ActivateMagnet();
				break;

			}
			item.SendMessage("DestroyWithAnimation");
		}
	}

	void HandleOnWordCompleted (string word)
	{
		// Runs before _currentWordIndex is advanced, so the loop below animates the objects of the
		// word just completed.
		DestroyAllPickableItems();

		RadialClock.PauseTimer();
		LettersManager.StopSpawn();
		PowerupsSpawner.StopSpawn();
		
		LettersManager.WordIndicator.PlayWordCompletedAnim();

		for(int o=0; o<Stages[_currentStage].Words[_currentWordIndex].GObjects.Length; o++)
		{
			Stages[_currentStage].Words[_currentWordIndex].GObjects[o].SendMessage("AnimateIn");
		}
	}

	void HandleOnNegativeLetter (Vector3 itemPos)
	{
		Instantiate(TimeLost, itemPos, Quaternion.identity);
		// A negative amount takes TimeDecrement seconds off the clock.
		RadialClock.AddTime(-TimeDecrement);
	}

	void HandleRadialClockOnTimeOver ()
	{
		GameOverMenu.Show();
	}
}
