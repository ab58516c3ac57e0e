/*
 * Lets the player pick a level and then one of its three parts, reading PlayerPrefs unlock flags
 * keyed "Unlocked_<level>_<part index>". Awake wires the level buttons, enabling levels 2 and 3
 * only when their part-0 flag is 1, and hides the part buttons. Choosing a level stores it and
 * pops the part buttons out from that button, locking parts whose flag is not 1. Choosing a part
 * saves level and part, then loads the level scene or the tutorial.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

public class LevelChooserMenu : MonoBehaviour
{
    public UIButton Level1Button;

    public UIButton Level2Button;
    public UISprite Level2ButtonBg;

    public UIButton Level3Button;
    public UISprite Level3ButtonBg;

    public UIButton Part1Button;
    public UIButton Part2Button;
    public UIButton Part3Button;

    public UISprite Part2Lock;
    public UISprite Part3Lock;

    public UILabel Level2Label;
    public UILabel Level3Label;

    /// <summary>
    /// 1 to 3, set by the level handlers before ShowPartButtons builds unlock keys from it and
    /// LoadPart saves it.
    /// </summary>
    private int _levelSelected;

    /// <summary>
    /// Scene-layout y positions captured before the buttons are hidden, so each showing ends at the
    /// same place despite earlier tweens.
    /// </summary>
    private float _part1ButtonY;
    private float _part2ButtonY;
    private float _part3ButtonY;

    void Awake()
    {
        UIEventListener.Get(Level1Button.gameObject).onClick = OnLevel1;
        UIEventListener.Get(Part1Button.gameObject).onClick = OnPart1;

        _part1ButtonY = Part1Button.transform.position.y;
        _part2ButtonY = Part2Button.transform.position.y;
        _part3ButtonY = Part3Button.transform.position.y;

        Part1Button.gameObject.SetActive(false);
        Part2Button.gameObject.SetActive(false);
        Part3Button.gameObject.SetActive(false);

        // GetInt returns 0 for a missing key, so a locked level keeps no click handler and its
        // sprite and label stay as set in the scene.
        if(PlayerPrefs.GetInt("Unlocked_2_0") == 1)
        {
            Level2ButtonBg.spriteName = "button_beach";

            UIEventListener.Get(Level2Button.gameObject).onClick = OnLevel2;

            Level2Label.enabled = true;
        }

        if (PlayerPrefs.GetInt("Unlocked_3_0") == 1)
        {
            Level3ButtonBg.spriteName = "button_city";

            UIEventListener.Get(Level3Button.gameObject).onClick = OnLevel3;

            Level3Label.enabled = true;
        }
    }

    private void OnLevel1(GameObject go)
    {
        _levelSelected = 1;

        ShowPartButtons(go.transform.position);
    }

    private void OnLevel2(GameObject go)
    {
        _levelSelected = 2;

        ShowPartButtons(go.transform.position);
    }

    private void OnLevel3(GameObject go)
    {
        _levelSelected = 3;

        ShowPartButtons(go.transform.position);
    }

    private void ShowPartButtons(Vector3 buttonPos)
    {
        Part1Button.gameObject.SetActive(true);
        Part2Button.gameObject.SetActive(true);
        Part3Button.gameObject.SetActive(true);

        //Reset position to initial
        Part1Button.transform.position = new Vector3(buttonPos.x, _part1ButtonY, Part1Button.transform.position.z);
        Part2Button.transform.position = new Vector3(buttonPos.x, _part2ButtonY, Part2Button.transform.position.z);
        Part3Button.transform.position = new Vector3(buttonPos.x, _part3ButtonY, Part3Button.transform.position.z);

        // HOTween.From animates from the given value to the current one, so each button slides in
        // half a second from 70 units below the clicked button's y up to its stored y; only y is
        // tweened.
        HOTween.From(Part1Button.transform, 0.5f, new TweenParms().Prop("position", new PlugVector3Y(buttonPos.y - 70)));
        HOTween.From(Part2Button.transform, 0.5f, new TweenParms().Prop("position", new PlugVector3Y(buttonPos.y - 70)));
        HOTween.From(Part3Button.transform, 0.5f, new TweenParms().Prop("position", new PlugVector3Y(buttonPos.y - 70)));

        // Parts 2 and 3 of the selected level are indexed 1 and 2.
        int part2Unlocked = PlayerPrefs.GetInt("Unlocked_" + _levelSelected + "_1");

        if(part2Unlocked == 1)
        {
            Part2Lock.enabled = false;

            UIEventListener.Get(Part2Button.gameObject).onClick = OnPart2;
        }
        else
        {
            Part2Lock.enabled = true;

            // Clearing the handler removes one left by a previously selected level whose part 2
            // was unlocked.
            UIEventListener.Get(Part2Button.gameObject).onClick = null;
        }

        int part3Unlocked = PlayerPrefs.GetInt("Unlocked_" + _levelSelected + "_2");

        if (part3Unlocked == 1)
        {
            Part3Lock.enabled = false;

            UIEventListener.Get(Part3Button.gameObject).onClick = OnPart3;
        }
        else
        {
            Part3Lock.enabled = true;

            UIEventListener.Get(Part3Button.gameObject).onClick = null;
        }
    }

    private void OnPart1(GameObject go)
    {
        // Part 1 needs no unlock flag; it is index 0.
        LoadPart(0);
    }

    private void OnPart2(GameObject go)
    {
        LoadPart(1);
    }

    private void OnPart3(GameObject go)
    {
        LoadPart(2);
    }

    /// <summary>
    /// part is 0-based, and both values are saved before loading so the next scene can read them.
    /// For example, level 2 part 3 saves CurrentLevel 2 and CurrentStage 2, then loads "Level2"
    /// when SkipTutorial is 1.
    /// </summary>
    private void LoadPart(int part)
    {
        PlayerPrefs.SetInt("CurrentLevel", _levelSelected);
        PlayerPrefs.SetInt("CurrentStage", part);

        PlayerPrefs.Save();

        if(PlayerPrefs.GetInt("SkipTutorial") == 1)
        {
            Application.LoadLevel("Level" + _levelSelected);
        }
        else
        {
            Application.LoadLevel("Tutorial");
        }
    }
}
