/*
 * Keeps the screen from sleeping, offers public methods that quit the application or open external
 * web pages, and stops game time while the application is paused.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Social : MonoBehaviour
{
    public bool paused;

    void Awake() { Screen.sleepTimeout = SleepTimeout.NeverSleep; }

    public void Quit() { Application.Quit(); }
    public void youT() { Application.OpenURL("https://www.youtube.com/user/ExampleStudioVideos/videos"); }
    public void Face() { Application.OpenURL("http://www.facebook.com/pages/Example-Studio/000000000000000"); }
    public void Twit() { Application.OpenURL("https://twitter.com/ExampleStudio"); }
    public void PlayS() { Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio"); }
    void OnApplicationPause(bool pauseStatus)
    {

        paused = pauseStatus;
        // A timeScale of 0 freezes time-scaled values such as Time.deltaTime, and resuming sets
        // normal speed back to 1.
        if (paused) Time.timeScale = 0; else Time.timeScale = 1;
    }
}
