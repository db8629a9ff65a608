/*
 * Wraps one buffered audio channel and turns two independent switches, activity and enablement,
 * into play and stop calls on it. Setting IsActive or Enabled recomputes IsPlaying as their
 * conjunction, and the IsPlaying setter starts or stops the channel only when that value actually
 * changes. Volume, filter type and priority are only stored here, while the playback hooks and
 * resource release are virtual so subclasses can override them.
 */
using System;
using SharpDX.Multimedia;
using BeldaLor;

namespace App.Naming
{
    internal partial class AudioPlayerBase : IDisposable
    {
        protected CaptainIntercomRow owner;
        private int volume;
        private FilterTypeEnum filterType;
        protected bool isActive = false;
        protected bool enabled = false;
        private int priority;
        protected bool playing = false;
        protected BufferedAudioChannel DisplayChannel;

        public int Volume
        {
            get { return volume; }
            set
            {
                volume = value;
            }
        }

        public FilterTypeEnum FilterType
        {
            get { return filterType; }
            set { filterType = value; }
        }

        public bool IsActive
        {
            get
            {
                return isActive;
            }
            set
            {
                if (isActive == value)
                {
                    return;
                }

                isActive = value;

                // Both flags must be true to play; for example, activating while disabled leaves
                // IsPlaying false and starts nothing.
                IsPlaying = IsActive && Enabled;
            }
        }
        public bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                if (enabled == value)
                {
                    return;
                }

                enabled = value;

                IsPlaying = IsActive && Enabled;
            }
        }
        public int Priority
        {
            get { return priority; }
            set
            {
                priority = value;
            }
        }
        internal virtual bool IsPlaying
        {
            get
            {
                return playing;
            }
            set
            {
                // This guard keeps repeated assignments from calling the hooks again; since
                // BeginPlayback rewinds, a second true would otherwise jump playback back to the
                // start.
                if (playing == value)
                {
                    return;
                }

                playing = value;
                if (playing)
                {
                    BeginPlayback();
                }
                else
                {
                    StopPlayback();
                }
            }
        }

        internal AudioPlayerBase(ChannelConfig config, CaptainIntercomRow row)
        {
            owner = row;
            DisplayChannel = new BufferedAudioChannel(config, AudioMainForm.StaticSoundStream, true);
        }

        internal virtual void BeginPlayback()
        {
            // Rewinding first makes every start play from position zero rather than from wherever
            // the channel was left.
            DisplayChannel.StreamPosition = 0;
            DisplayChannel.Play();
        }

        internal virtual void StopPlayback()
        {
            DisplayChannel.Stop();
        }

        protected virtual void ReleaseResources(bool disposing)
        {
            // Only the disposing path releases the channel, and the null-conditional tolerates a
            // channel that was never assigned.
            if (disposing)
            {
                DisplayChannel?.Dispose();
            }
        }

        public void Dispose()
        {
            ReleaseResources(true);
            GC.SuppressFinalize(this);
        }
    }
}
