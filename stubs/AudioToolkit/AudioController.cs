// Stand-in for the audio toolkit's AudioController: no sound device, so it records what was played.
using System.Collections.Generic;

public static class AudioController
{
    public static readonly List<string> Played = new List<string>();

    public static void Play(string audioID)
    {
        Played.Add(audioID);
    }
}
