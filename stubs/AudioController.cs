// Stand-in for the audio library: keeps which sounds and music are playing and prints each call; no sound is made.
using System.Collections.Generic;
using UnityEngine;

public static class AudioController
{
    static readonly HashSet<string> playing = new HashSet<string>();
    public static string music;

    public static void Reset()
    {
        playing.Clear();
        music = null;
    }

    public static void Play(string audioID)
    {
        playing.Add(audioID);
        Engine.Print("  sound: " + audioID);
    }

    public static void Stop(string audioID) => Stop(audioID, 0f);

    public static void Stop(string audioID, float fadeOut)
    {
        playing.Remove(audioID);
        Engine.Print("  sound stop: " + audioID);
    }

    public static bool IsPlaying(string audioID) => playing.Contains(audioID) || music == audioID;

    public static void PlayMusic(string audioID)
    {
        music = audioID;
        Engine.Print("  music: " + audioID);
    }

    public static void StopMusic(float fadeOut)
    {
        Engine.Print("  music stop: " + music + " (" + fadeOut + " s)");
        music = null;
    }
}
