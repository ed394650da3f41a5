/*
 * Plays and stops the scene's audio sources, one field per sound. The main menu assigns only the
 * two music tracks and the click, and the gameplay scene assigns the gameplay loop, click, fail
 * and complete sounds. A call therefore works only in a scene that assigned that source.
 */
using UnityEngine;

/// <summary>
/// Plays and stops the menu and gameplay sounds; each scene assigns the sources it uses.
/// </summary>
public class soundManagerGamePlay : MonoBehaviour
{
    public AudioSource MainMenuMusic;
    public AudioSource SelectionScreenMusic;
    public AudioSource GamePlaySound;
    public AudioSource ButtonClickedSound;
    public AudioSource LevelFailSound;
    public AudioSource LevelCompleteSound;

    public void PlayMainMenuMusic()
    {
        MainMenuMusic.Play();
    }

    public void StopMainMenuMusic()
    {
        MainMenuMusic.Stop();
    }

    public void PlaySelectionScreenMusic()
    {
        SelectionScreenMusic.Play();
    }

    public void StopSelectionScreenMusic()
    {
        SelectionScreenMusic.Stop();
    }

    /// <summary>
    /// One call serves both ways: true starts the gameplay loop, false stops it.
    /// </summary>
    public void playGp(bool play)
    {
        if (play)
        {
            GamePlaySound.Play();
        }
        else
        {
            GamePlaySound.Stop();
        }
    }

    public void playButtonClickedSound()
    {
        ButtonClickedSound.Play();
    }

    public void playLevelFail()
    {
        LevelFailSound.Play();
    }

    public void playLevelComplete()
    {
        LevelCompleteSound.Play();
    }
}
