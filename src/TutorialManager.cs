/*
 * Runs a four-step tutorial: Start enters step 1 directly, and each Next click advances the
 * counter and shows that step's objects, tip and, for steps 1 to 3, the animation "tutorial_stage"
 * plus the step number. Step 4 hides Next and shows Play and the don't-show-again button, which
 * both load the level scene named from the saved CurrentLevel. Objects a step leaves out keep the
 * state an earlier step gave them.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour 
{
	public UILabel InstructionLabel;
	public GameObject Player;
	public GameObject iPhoneImage;
	public GameObject FingerTap;
	public GameObject PlayerIdle;
	public GameObject PlayerJump;
	public GameObject RadialClock;
	public GameObject LetterA;
	public GameObject LetterR;
	public GameObject SpaceKey;
	public GameObject ArrowsKeys;
	public UILabel CurrentWord;

	public UIButton PlayButton;
	public UIButton DontShowAgainButton;
	public UIButton NextButton;

	/// <summary>
	/// Steps 1 to 4 read indexes 0 to 3, so at least four keys are needed.
	/// </summary>
	public string[] TutorialTips;

	private int _currentTutorialStage;
	
	void Awake()
	{
		// A saved toggle of 0, or no saved toggle at all, mutes global audio.
		if(PlayerPrefs.GetInt("SoundToggle") == 0)
		{
			AudioController.SetGlobalVolume(0f);
		}
	}
	// Use this for initialization
	void Start()
	{
		//Set tutorial in stage 0
		GoToNextStage(gameObject);

		//Register button listeners
		UIEventListener.Get(NextButton.gameObject).onClick = GoToNextStage;
		UIEventListener.Get(PlayButton.gameObject).onClick = PlayGame;
		UIEventListener.Get(DontShowAgainButton.gameObject).onClick = DontShowTutorialAgain;
	}

	void PlayGame(GameObject go)
	{
		// GetInt returns 0 when no level was saved, which gives the name "Level0".
		Application.LoadLevel("Level" + PlayerPrefs.GetInt("CurrentLevel"));
	}

	void DontShowTutorialAgain (GameObject go)
	{
		// Stored for other code to read; nothing in this class checks it.
		PlayerPrefs.SetInt("SkipTutorial", 1);
		PlayerPrefs.Save();

		Application.LoadLevel("Level" + PlayerPrefs.GetInt("CurrentLevel"));
	}

	void GoToNextStage(GameObject go)
	{
		// Values past 4 match no case, so nothing changes on later calls.
		_currentTutorialStage++;

		switch(_currentTutorialStage)
		{
		case 1:
			Player.SetActive(true);
			PlayerIdle.SetActive(false);
			PlayerJump.SetActive(false);
			RadialClock.SetActive(false);
			CurrentWord.gameObject.SetActive(false);
			LetterA.SetActive(false);
			LetterR.SetActive(false);
			NextButton.gameObject.SetActive(true);
			PlayButton.gameObject.SetActive(false);
			DontShowAgainButton.gameObject.SetActive(false);
			iPhoneImage.SetActive(true);
			FingerTap.SetActive(false);
			ArrowsKeys.SetActive(false);
			SpaceKey.SetActive(false);

			InstructionLabel.text = Localization.Localize(TutorialTips[0]);
			animation.Play("tutorial_stage" + _currentTutorialStage);
			break;

		case 2:
			Player.SetActive(false);
			FingerTap.SetActive(true);
			PlayerIdle.SetActive(true);
			PlayerJump.SetActive(true);
			RadialClock.SetActive(false);
			CurrentWord.gameObject.SetActive(false);
			LetterA.SetActive(false);
			LetterR.SetActive(false);
			NextButton.gameObject.SetActive(true);
			PlayButton.gameObject.SetActive(false);
			DontShowAgainButton.gameObject.SetActive(false);
			iPhoneImage.SetActive(false);
			ArrowsKeys.SetActive(false);
			SpaceKey.SetActive(false);

			InstructionLabel.text = Localization.Localize(TutorialTips[1]);
			animation.Play("tutorial_stage" + _currentTutorialStage);
			break;

		case 3:
			Player.SetActive(true);
			iPhoneImage.SetActive(false);
			FingerTap.SetActive(false);
			PlayerIdle.SetActive(false);
			PlayerJump.SetActive(false);
			RadialClock.SetActive(false);
			CurrentWord.gameObject.SetActive(true);
			LetterA.SetActive(true);
			LetterR.SetActive(true);
			NextButton.gameObject.SetActive(true);
			PlayButton.gameObject.SetActive(false);
			DontShowAgainButton.gameObject.SetActive(false);
			SpaceKey.SetActive(false);

			InstructionLabel.text = Localization.Localize(TutorialTips[2]);
			animation.Play("tutorial_stage" + _currentTutorialStage);
			break;

		case 4:
			Player.SetActive(false);
			iPhoneImage.SetActive(false);
			FingerTap.SetActive(false);
			PlayerIdle.SetActive(true);
			PlayerJump.SetActive(false);
			RadialClock.SetActive(true);
			CurrentWord.gameObject.SetActive(true);
			LetterA.SetActive(false);
			LetterR.SetActive(false);
			NextButton.gameObject.SetActive(false);
			PlayButton.gameObject.SetActive(true);
			DontShowAgainButton.gameObject.SetActive(true);
			// The label text comes from this literal, not from localization.
			CurrentWord.text = "WO[00aeff]R[-]D";

			InstructionLabel.text = Localization.Localize(TutorialTips[3]);
			break;

		}
	}

}
