/*
 * Hides its pause panel on Start. The pause button shows it and plays its animation, then pauses
 * the game and music after the clip's length. Resume hides it, resumes the game and music and
 * rewires the pause button; retry reloads the current scene and quit loads the main menu.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class PauseMenu : MonoBehaviour
{
    public UIButton ResumeButton;
    public UIButton RetryButton;
    public UIButton QuitButton;
    public UIButton PauseButton;

    private UIPanel _uiPanel;

    // Use this for initialization
    void Start()
    {
        _uiPanel = GetComponent<UIPanel>();
        _uiPanel.enabled = true;

        UIEventListener.Get(ResumeButton.gameObject).onClick = ResumeGame;
        UIEventListener.Get(RetryButton.gameObject).onClick = RetryGame;
        UIEventListener.Get(QuitButton.gameObject).onClick = QuitGame;
        UIEventListener.Get(PauseButton.gameObject).onClick = HandlePauseGameButton;

        gameObject.SetActive(false);

    }

    void HandlePauseGameButton(GameObject go)
    {
        // Unhooking stops repeated clicks from restarting the coroutine while paused; ResumeGame
        // hooks the button back.
        UIEventListener.Get(PauseButton.gameObject).onClick = null;

        gameObject.SetActive(true);

        StartCoroutine("PauseGame");
    }

    IEnumerator PauseGame()
    {
        animation.Play("pause_menu");

        yield return new WaitForSeconds(animation.clip.length);

        // The game keeps running until the animation clip's length has passed.
        GameManager.Instance.PauseGame();

        AudioController.EnableMusic(false);

    }

    void ResumeGame(GameObject go)
    {
        UIEventListener.Get(PauseButton.gameObject).onClick = HandlePauseGameButton;

        gameObject.SetActive(false);

        GameManager.Instance.ResumeGame();

        AudioController.EnableMusic(true);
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
