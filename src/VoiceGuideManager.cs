/*
 * Speaks letters and words for LettersManager events on two added audio sources. A positive letter
 * plays that letter's clip, and a new word plays its word clip. A completed word replays that clip
 * after 0.75 seconds. Clips are looked up by name.
 */
using UnityEngine;
using System.Collections;

public sealed class VoiceGuideManager : MonoBehaviour
{
    public LettersManager LettersManager;

    public AudioClip[] Letters;
    public AudioClip[] Words;

    private Hashtable _letters;
    private Hashtable _words;

    private AudioSource _lettersAudioSource;
    private AudioSource _wordsAudioSource;


    // Use this for initialization
    void Start()
    {
        _lettersAudioSource = gameObject.AddComponent<AudioSource>();
        _wordsAudioSource = gameObject.AddComponent<AudioSource>();

        _letters = new Hashtable(Letters.Length);        
        foreach (var clip in Letters)
        {
            // Letter keys keep their case while word keys are lowercased; Hashtable.Add throws on
            // a duplicate clip name.
            _letters.Add(clip.name, clip);              
        }

        _words = new Hashtable(Words.Length);
        foreach (var clip in Words)
        {
            _words.Add(clip.name.ToLower(), clip);
        }

        LettersManager.OnPositiveLetter += delegate(string letter) {
            _lettersAudioSource.clip = (AudioClip)_letters[letter];
            _lettersAudioSource.Play();
        };

        LettersManager.OnWordCompleted += delegate(string word) {
            // Replays whichever clip the last OnNewWord set.
            _wordsAudioSource.PlayDelayed(0.75f);
        };

        LettersManager.OnNewWord += delegate(string word) {
            _wordsAudioSource.clip = (AudioClip)_words[word.ToLower()];
            _wordsAudioSource.Play();
        };
    }
}
