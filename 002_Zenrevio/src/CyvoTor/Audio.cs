namespace CyvoTor
{
    /// <summary>
    /// A sound of the aircraft systems, the framework's name for AudioElement: the clips the audio
    /// clients load (AudioElement.LoadAll) and play when the server tells them to. continuous
    /// sounds play while their calculateState holds (AudioData.continuous); the others play once
    /// per play call.
    /// </summary>
    public class Audio : AudioElement
    {
        public delegate bool calculateState();

        public readonly bool enabled;

        /// <summary>True from play until kill.</summary>
        public bool playing { get; private set; }

        public Audio(string name, string file, bool continuous, calculateState calculate, bool enabled)
            : base(name, file, enabled, calculate == null ? null : new ActivationTest(calculate), continuous)
        {
            this.enabled = enabled;
        }

        /// <summary>Starts the sound on every audio client.</summary>
        public void play(int count)
        {
            playing = true;
            if (AudioProvider != null)
                AudioProvider.ApplyAudioState(Name, true, false);
        }

        /// <summary>Stops the sound on every audio client.</summary>
        public void kill()
        {
            playing = false;
            if (AudioProvider != null)
                AudioProvider.ApplyAudioState(Name, false, true);
        }
    }
}
