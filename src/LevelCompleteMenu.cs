/*
 * Hides its panel object on Start. Show plays music and the level-complete animation, then ends
 * the game after the clip's length. Both buttons unlock the following level in PlayerPrefs; one
 * loads that level and the other loads the main menu.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class LevelCompleteMenu : MonoBehaviour
{
    public UIButton NextLevelButton;
    public UIButton QuitButton;

    public AudioClip Sound;

    private UIPanel _uiPanel;

    // Use this for initialization
    void Start()
    {
        _uiPanel = GetComponent<UIPanel>();
        _uiPanel.enabled = true;

        // Handlers are wired before the object deactivates itself, so they are ready when Show
        // reactivates it.
        UIEventListener.Get(NextLevelButton.gameObject).onClick = GotoNextLevel;
        UIEventListener.Get(QuitButton.gameObject).onClick = QuitGame;

        gameObject.SetActive(false);
    }

    public void Show()
    {
        gameObject.SetActive(true);

        StartCoroutine("ShowAnimation");
    }

    IEnumerator ShowAnimation()
    {
        AudioController.PlayMusic(Sound.name);

        animation.Play("level_complete");

        yield return new WaitForSeconds(animation.clip.length);

        GameManager.Instance.EndGame();
    }

    void GotoNextLevel(GameObject go)
    {
        PlayerPrefs.SetInt("CurrentStage", 0);

        int currentLevel = PlayerPrefs.GetInt("CurrentLevel");
        // Levels wrap after 3: current level 1 gives 2 and level 3 gives 1, and the stage was
        // reset to part 0 above.
        int nextLevel = currentLevel < 3 ? currentLevel + 1 : 1;

        // Saved before the next level starts, so quitting during its splash keeps the unlock.
        PlayerPrefs.SetInt("Unlocked_" + nextLevel + "_0", 1);
        PlayerPrefs.Save();

        Application.LoadLevel("Level" + nextLevel);
    }

    void QuitGame(GameObject go)
    {
        int currentLevel = PlayerPrefs.GetInt("CurrentLevel");
        int nextLevel = currentLevel < 3 ? currentLevel + 1 : 1;

        // Saves the next level's unlock, as Next level does.
        PlayerPrefs.SetInt("Unlocked_" + nextLevel + "_0", 1);
        PlayerPrefs.Save();

        Application.LoadLevel("MainMenu");
    }
}
