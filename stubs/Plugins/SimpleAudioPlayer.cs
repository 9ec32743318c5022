// Stand-in for Plugin.SimpleAudioPlayer (not served here): the device's speaker keeps a list of what it played.
using System.Collections.Generic;

namespace Plugin.SimpleAudioPlayer
{
    public interface ISimpleAudioPlayer
    {
        bool Load(string fileName);
        void Play();
    }

    public static class CrossSimpleAudioPlayer
    {
        // The sounds played on the device, in order.
        public static readonly List<string> Played = new List<string>();

        public static ISimpleAudioPlayer CreateSimpleAudioPlayer() => new SimpleAudioPlayerImplementation();
    }

    class SimpleAudioPlayerImplementation : ISimpleAudioPlayer
    {
        string loaded;

        public bool Load(string fileName)
        {
            loaded = string.IsNullOrEmpty(fileName) ? null : fileName;
            return loaded != null;
        }

        public void Play()
        {
            if (loaded == null) return;
            lock (CrossSimpleAudioPlayer.Played) CrossSimpleAudioPlayer.Played.Add(loaded);
        }
    }
}
