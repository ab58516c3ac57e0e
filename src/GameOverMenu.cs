/*
 * Hides its panel object on Start. Show plays the game-over music and animation, then pauses the
 * game once the animation clip's length has passed. Its buttons reload the current scene or load
 * the main menu.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class GameOverMenu : MonoBehaviour
{
    public UIButton RetryButton;
    public UIButton QuitButton;

    public AudioClip Sound;

    private UIPanel _uiPanel;

    // Use this for initialization
    void Start()
    {
        _uiPanel = GetComponent<UIPanel>();
        _uiPanel.enabled = true;

        UIEventListener.Get(RetryButton.gameObject).onClick = RetryGame;
        UIEventListener.Get(QuitButton.gameObject).onClick = QuitGame;

        // Buttons are wired before the object deactivates itself, so they are ready when Show
        // reactivates it.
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

        animation.Play("game_over");

        yield return new WaitForSeconds(animation.clip.length);

        GameManager.Instance.PauseGame();
    }

    void RetryGame(GameObject go)
    {
        Application.LoadLevel(Application.loadedLevel);
    }

    void QuitGame(GameObject go)
    {
        Application.LoadLevel("MainMenu");
    }
}
