using System;
using SharpDX.XAudio2;
using SharpDX.Multimedia;
using SharpDX.X3DAudio;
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
                // The setter returns early when nothing changes, so setting the same value twice
                // does not restart or stop playback.
                if (isActive == value)
                {
                    return;
                }

                isActive = value;

                // Playback runs only while the player is both active and enabled, and changing
                // either one re-evaluates IsPlaying.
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
                // Start and stop run only when the playing state actually changes, so repeated
                // assignments do not restart the sound.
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

        internal AudioPlayerBase(ChannelConfig a, CaptainIntercomRow b)
        {
            owner = b;
            _R6xUTzcN0CJLOonYMJxG5PgC8ZF = new _A6tfGlA7PnvdLuzz2Xzu63kDa3r(a, AudioMainForm._mBaf5d2xl2kbaQPa0iomr5Mul0S, true);
        }

        internal virtual void BeginPlayback()
        {
            // Playback is reset to the start before every play, so each activation plays from the
            // beginning.
            _R6xUTzcN0CJLOonYMJxG5PgC8ZF._z7NagqE9Yjok8gBDpDgj5vMcky1 = 0;
            _R6xUTzcN0CJLOonYMJxG5PgC8ZF._cLUjGPFkgCkds96sHuCzSAdS4YJ();
        }

        internal virtual void StopPlayback()
        {
            _R6xUTzcN0CJLOonYMJxG5PgC8ZF._SvlJpxRQzt8qXZUaaQ0lmjL3yVv();
        }

        /// <summary>
        /// Only the managed playback object is released, and only on an explicit Dispose; the
        /// finalizer path releases nothing.
        /// </summary>
        protected virtual void ReleaseResources(bool a)
        {
            if (a)
            {
                _R6xUTzcN0CJLOonYMJxG5PgC8ZF?.Dispose();
            }
        }

        public void Dispose()
        {
            ReleaseResources(true);
            GC.SuppressFinalize(this);
        }
    }
}
