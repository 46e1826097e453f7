// Stand-in for the audio library: keeps which sounds and music are playing and prints each call; no sound is made.
// With no clips to end, a sound counts as playing for 2 s of engine time after Play; music plays until stopped.
using System.Collections.Generic;
using UnityEngine;

public static class AudioController
{
    const float length = 2f;
    /// <summary>Each sound's start, in engine time.</summary>
    static readonly Dictionary<string, float> playing = new Dictionary<string, float>();
    public static string music;

    public static void Reset()
    {
        playing.Clear();
        music = null;
    }

    public static void Play(string audioID)
    {
        playing[audioID] = Time.time;
        Engine.Print("  sound: " + audioID);
    }

    public static void Stop(string audioID) => Stop(audioID, 0f);

    public static void Stop(string audioID, float fadeOut)
    {
        playing.Remove(audioID);
        Engine.Print("  sound stop: " + audioID);
    }

    public static bool IsPlaying(string audioID) => (playing.TryGetValue(audioID, out float start) && Time.time < start + length) || music == audioID;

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
