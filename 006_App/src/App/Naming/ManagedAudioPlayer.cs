/*
 * Drives sound playback for rows of a Windows Forms grid: each instance owns one lazily created
 * audio channel built from its AudioData source and writes its state into the row's Enabled and
 * Status cells. Every constructed instance registers itself in a static list, and UpdateAll calls
 * Update on each one in turn. Play and stop requests only set flags; Update turns a rising edge of
 * those flags into a start, fades the volume up or down by FadeStep per call when the source asks
 * for automatic volume, and finishes the channel once it has faded out. The channel's
 * PlaybackStopped event clears the playing state, so the next request can start playback again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SharpDX.Multimedia;
using BeldaLor;
using NAudio.Wave;

namespace App.Naming
{
    sealed partial class ManagedAudioPlayer : IDisposable
    {
        /// <summary>
        /// This is the shared registry of every constructed player; the constructor and UpdateAll
        /// both lock on the list itself.
        /// </summary>
        static readonly List<ManagedAudioPlayer> activeChannels = new List<ManagedAudioPlayer>();

        public static List<ManagedAudioPlayer> ActiveChannels
        {
            get { return activeChannels; }
        }

        private AudioData source;
        public string Name { get { return name; } set { name = value; } }
        public bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                if (!enabled)
                {
                    // Disabling clears a stored error, so re-enabling lets Update try to build the
                    // channel again.
                    hasError = false;
                }
                UpdateStatus();
            }
        }
        public bool StopRequested { get; set; }
        public bool ImmediateStop { get; set; }
        public bool IsPlaying { get; private set; }
        public float FadeStep
        {
            // This is the gain change per Update call: a fadeRate of 5 gives 0.05, so a fade from
            // 0 up to a gain of 1.0 takes 20 calls.
            get { return 0.01f * Source.fadeRate; }
        }

        private bool enabled;

        private readonly ChannelConfig config;
        private bool hasError;
        private readonly System.Windows.Forms.DataGridViewRow row;
        private string name;

        private static bool isMuted;
        public static bool IsMuted
        {
            get { return isMuted; }
            set { isMuted = value; }
        }

        public int Volume
        {
            get { return volume; }
            set
            {
                volume = value;
                ApplyVolume();
            }
        }

        private int volume = 100;
        private bool playRequested;
        private bool wasTriggered;

        private AudioChannel Channel
        {
            get; set;
        }

        private float TargetGain
        {
            get { return PercentToGain(Volume); }
        }

        public static float PercentToGain(double percent)
        {
            // A percentage becomes a linear factor, so 75 gives 0.75 and 100 gives 1.0; the value
            // is not clamped.
            return (float)(percent * 0.01);
        }

        public AudioData Source
        {
            get { return source; }
            set
            {
                source = value;
                UpdateStatus();
            }
        }

        private void ApplyVolume()
        {
            // Before a channel exists this does nothing; Update calls it again right after
            // creating the channel so the stored volume takes effect.
            if (Channel != null)
            {
                Channel.Volume = TargetGain;
            }
        }

        public static ManagedAudioPlayer FindByName(string name)
        {
            // Returns the earliest registered player with that name, or null when none matches.
            return ActiveChannels.FirstOrDefault(player => player.Name == name);
        }

        private void UpdateStatus()
        {
            string statusText = "";
            if (Enabled)
            {
                statusText = "Enabled";

                if (Source != null)
                {
                    statusText += ", Loaded";
                }

                if (hasError)
                {
                    statusText += ", Error";
                }

                if (IsPlaying)
                {
                    statusText += ", Playing" + (IsMuted ? "(muted)" : "");
                }

                // Fade is shown while the channel gain has not reached the target or a splice is
                // still pending.
                if (IsPlaying && Channel != null && (Channel.Volume != TargetGain || Channel.IsSplicePending))
                {
                    statusText += ", Fade";
                }

                row.Cells["Enabled"].Value = true;
            }
            else
            {
                row.Cells["Enabled"].Value = false;
            }

            row.Cells["Status"].Value = statusText;
        }

        public void ToggleEnabled()
        {
            Enabled = !Enabled;
        }

        public ManagedAudioPlayer(string name, int volume, System.Windows.Forms.DataGridViewRow gridRow, ChannelConfig channelConfig)
        {
            Name = name;
            config = channelConfig;
            row = gridRow;
            // Setting Volume here reaches no channel yet, because Channel is still null.
            Volume = volume;
            lock (ActiveChannels)
            {
                ActiveChannels.Add(this);
            }
        }

        private AudioChannel CreateChannel()
        {
            try
            {
                // A constructor failure is logged and turned into null, which Update records as an
                // error.
                return new AudioChannel(config, Source.LoopData, Source.StartData, Source.StopData, Source.continuous);
            }
            catch (Exception ex)
            {
                StartupController.Log(ex);
                return null;
            }
        }

        private void Update()
        {
            // Without a server connection nothing plays; a playing channel is stopped, and
            // IsPlaying is cleared only when its PlaybackStopped event reaches OnChannelFinished.
            if ((AudioMainForm.Instance.ServerConnected) == false)
            {
                if (IsPlaying == false)
                    return;

                StopRequested = false;
                Channel?.Stop();
                return;
            }
            // After a failure the player stays idle until it is disabled, which clears the flag.
            if (hasError == true)
                return;

            if (Channel == null && Enabled == true)
            {
                if (Source?.LoopData != null)
                {
                    Channel = CreateChannel();
                    if (Channel == null)
                    {
                        hasError = true;
                        UpdateStatus();
                        return;
                    }

                    Channel.PlaybackStopped += OnChannelFinished;
                    ApplyVolume();
                }
            }

            // Disabling drops both the channel and the source, so a new Source must be assigned
            // before another channel is built.
            if (Enabled == false && Channel != null)
            {
                Channel.Dispose();
                Source = null;
                Channel = null;
            }

            if (Source == null || Enabled == false || Channel == null)
                return;

            // This detects edges across calls: firstFrame is true only on a call where a request
            // flag is set after a call where none was, so flags of false, true, true yield
            // firstFrame on the second call only.
            bool firstFrameSinceFire = StopRequested || playRequested;
            bool firstFrame = firstFrameSinceFire && !wasTriggered;
            wasTriggered = firstFrameSinceFire;

            try
            {
                // A continuous source plays only while a request flag stays set and fades out once
                // both flags clear; other sources are stopped only by ImmediateStop.
                if (Source.continuous)
                {
                    if (IsPlaying && firstFrameSinceFire == false)
                    {
                        FadeOutOrStop();
                        return;
                    }
                }
                else
                {
                    if (IsPlaying && ImmediateStop == true)
                    {
                        FadeOutOrStop();
                        return;
                    }
                }

                // A pending splice lets a new rising edge restart a channel that is still marked
                // as playing.
                if ((IsPlaying == false || Channel.IsSplicePending == true) && firstFrame == true)
                {
                    StartChannel();
                    return;
                }

                // This is the fade-in: with a target of 0.8 and a step of 0.3, the gain goes 0,
                // 0.3, 0.6 and is then capped at 0.8.
                if (IsPlaying == true && Source.autoVolume == true && Channel.Volume < TargetGain)
                {
                    Channel.Volume = Math.Min(TargetGain, Channel.Volume + FadeStep);
                }

                UpdateStatus();
            }
            catch (Exception ex)
            {
                hasError = true;
                StartupController.Log(ex);
                UpdateStatus();
            }
        }

        private void StartChannel()
        {
            if (Source.autoVolume == true)
            {
                // With auto volume the channel starts silent, and the ramp in Update raises it.
                Channel.Volume = 0f;
            }
            IsPlaying = true;
            // The second argument is true only for a continuous source started through
            // StopRequested with no pending play request.
            Channel.SeekTo(0, Source.continuous == true && playRequested == false);
        }

        private void FadeOutOrStop()
        {
            // Each call lowers the gain by one step; Complete runs once the gain is no longer
            // above zero, or straight away when auto volume is off.
            if (Source.autoVolume == true && Channel.Volume > 0.0f)
            {
                Channel.Volume -= FadeStep;
            }
            else
            {
                Channel.Complete(ImmediateStop);
                UpdateStatus();
            }
        }

        private void OnChannelFinished(object sender, StoppedEventArgs e)
        {
            // Clearing playRequested here lets the next NotifyPlayRequested produce a fresh rising
            // edge.
            playRequested = false;
            IsPlaying = false;
        }

        internal void NotifyPlayRequested()
        {
            // Requests are dropped when no channel exists yet or when it is already playing.
            if (Channel == null || Channel.IsPlaying == true)
            {
                return;
            }

            try
            {
                playRequested = true;
            }
            catch (Exception ex)
            {
                hasError = true;
                StartupController.Log(ex);
                UpdateStatus();
            }
        }

        internal static void UpdateAll()
        {
            // This uses the same lock as registration, so no player can be added from another
            // thread while the list is being walked.
            lock (ActiveChannels)
            {
                foreach (var item in ActiveChannels)
                {
                    item.Update();
                }
            }
        }

        public void Dispose()
        {
            // Only the channel is released here.
            Channel?.Dispose();
        }
    }
}
