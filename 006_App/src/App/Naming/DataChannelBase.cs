/*
 * Plays a channel made of a display channel and a DataStreamPlayer writer, whose volumes follow a
 * slowly varying random gain. Setting IsPlaying or SourceName signals an auto-reset event that
 * wakes a control thread, which starts or stops playback. A second thread recomputes both volumes
 * about every 100 ms and carries out reset requests. Both threads poll the volatile released flag,
 * which ReleaseResources sets before joining them and disposing the writer. Subclasses supply the
 * id array and count for a source name.
 */
using System;
using System.Threading;

namespace App.Naming
{
    internal abstract class DataChannelBase : AudioPlayerBase
    {
        private readonly EventWaitHandle wakeEvent = new AutoResetEvent(initialState: false);

        private readonly Thread? gainThread;

        private readonly Thread? controlThread;

        private readonly DataStreamPlayer writer;

        private bool sourceChanged;

        private string? sourceName;

        private long startOffsetTicks;

        private int[]? ids;

        private bool resetRequested;

        private int count;

        private volatile bool released;

        public DateTime StartTime
        {
            set
            {
                // Stores how long ago the start was rather than the time itself, e.g. a start ten
                // seconds ago gives 100,000,000 ticks, which BeginPlayback hands to the writer.
                startOffsetTicks = DateTime.Now.Ticks - value.Ticks;
            }
        }

        public string? SourceName
        {
            get
            {
                return sourceName;
            }
            set
            {
                // Lowercasing makes names that differ only in case count as unchanged, so they
                // neither set sourceChanged nor wake the control thread.
                string text = value?.ToLower();
                if (!(text == sourceName))
                {
                    sourceName = text;
                    sourceChanged = true;
                    wakeEvent.Set();
                }
            }
        }

        internal override bool IsPlaying
        {
            get
            {
                return playing;
            }
            set
            {
                if (playing != value)
                {
                    playing = value;
                    wakeEvent.Set();
                }
            }
        }

        internal DataChannelBase(ChannelConfig config, CaptainIntercomRow row)
            : base(config, row)
        {
            writer = CreateWriter(config);
            gainThread = new Thread(GainLoop)
            {
                IsBackground = true
            };
            gainThread.Start();
            controlThread = new Thread(ControlLoop)
            {
                IsBackground = true
            };
            controlThread.Start();
        }

        private void ControlLoop()
        {
            bool wasPlaying = false;
            // The wait is bounded, so the loop also wakes every 100 ms without a signal and
            // notices released.
            int timeout = 100;
            while (!released)
            {
                if (timeout > 0)
                {
                    wakeEvent.WaitOne(timeout);
                }
                // Compares against the state last acted on, so setting IsPlaying repeatedly to the
                // same value starts or stops nothing.
                if (IsPlaying != wasPlaying)
                {
                    if (IsPlaying)
                    {
                        BeginPlayback();
                    }
                    else
                    {
                        StopPlayback();
                    }
                    wasPlaying = IsPlaying;
                }
                // A new source always stops the current playback but restarts it only while
                // playing.
                if (sourceChanged)
                {
                    StopPlayback();
                    if (IsPlaying)
                    {
                        BeginPlayback();
                    }
                    sourceChanged = false;
                }
            }
        }

        private void GainLoop()
        {
            Random random = new Random();
            DateTime rampStart = DateTime.MinValue;
            DateTime rampEnd = DateTime.MinValue;
            DateTime rampDownStart = DateTime.MinValue;
            float upStep = 0f;
            float downStep = 0f;
            int peak = 0;
            float boost = 0f;
            bool peaked = false;
            while (!released)
            {
                // When the previous ramp window has passed, a new one is drawn: it starts 30 to 49
                // seconds ahead, lasts 0 to 9 seconds, aims at a peak of 0 to 19, with up and down
                // steps of 0.30 to 0.99 per tick.
                if (DateTime.Now.CompareTo(rampEnd) > 0)
                {
                    rampStart = DateTime.Now.AddSeconds(random.Next(30, 50));
                    rampEnd = rampStart.AddSeconds(random.Next(10));
                    peak = random.Next(20);
                    upStep = (float)random.Next(30, 100) / 100f;
                    downStep = (float)random.Next(30, 100) / 100f;
                    // Starts the descent early enough to fall from peak at downStep per 0.1 s
                    // tick, e.g. peak 10 and downStep 0.5 give 20 ticks, so descent begins 2
                    // seconds before rampEnd.
                    rampDownStart = rampEnd.AddSeconds(-0.1 * (double)peak / (double)downStep);
                    peaked = false;
                    boost = 0f;
                }
                if (DateTime.Now.CompareTo(rampStart) > 0)
                {
                    if (!peaked)
                    {
                        boost += upStep;
                    }
                    else if (DateTime.Now.CompareTo(rampDownStart) > 0)
                    {
                        boost -= downStep;
                    }
                    peaked = boost >= (float)peak;
                }
                // Higher Priority lowers the display level; e.g. Priority 40 and boost 3.6 give
                // 125 - 40 + 4 = 89, and anything above 100 is capped.
                int level = 125 - Priority + (int)Math.Round(boost);
                if (level > 100)
                {
                    level = 100;
                }
                // Both gains are percentages scaled by master volume, channel Volume and the scale
                // volume; the writer uses Priority where the display channel uses level, and the
                // filter type cuts one of the two to a fifth.
                double channelGain = (double)level * ScaleSettings.MasterVolume * (double)Volume / 100.0 * (double)ScaleSettings.Volume / 100.0;
                double writerGain = (double)Priority * ScaleSettings.MasterVolume * (double)Volume / 100.0 * (double)ScaleSettings.Volume / 100.0;
                if (FilterType == BeldaLor.FilterTypeEnum.Data)
                {
                    channelGain *= 0.2;
                }
                else if (FilterType == BeldaLor.FilterTypeEnum.Allcall)
                {
                    writerGain *= 0.2;
                }
                DisplayChannel.Volume = ManagedAudioPlayer.PercentToGain(channelGain);
                writer.Volume = ManagedAudioPlayer.PercentToGain(writerGain);
                Thread.Sleep(100);
                // The reset stops the writer, replays the display channel from the start at full
                // scaled volume for about two seconds, then stops it; volume updates pause during
                // those seconds.
                if (resetRequested)
                {
                    resetRequested = false;
                    writer.Stop();
                    DisplayChannel.Volume = ManagedAudioPlayer.PercentToGain((double)ScaleSettings.Volume * ScaleSettings.MasterVolume);
                    DisplayChannel.SeekTo(0, false);
                    Thread.Sleep(2000);
                    DisplayChannel.Stop();
                }
            }
        }

        internal override void BeginPlayback()
        {
            // Locking serializes BeginPlayback and StopPlayback against each other on this
            // instance.
            lock (this)
            {
                // With no source name only the display channel is restarted.
                if (SourceName != null)
                {
                    ids = GetIds(SourceName);
                    count = GetCount(SourceName);
                    writer.Start(ids, count, startOffsetTicks);
                }
                DisplayChannel.SeekTo(0, true);
                wakeEvent.Set();
            }
        }

        internal override void StopPlayback()
        {
            lock (this)
            {
                DisplayChannel.Stop();
                writer.Stop();
            }
        }

        internal abstract int[] GetIds(string? source);

        internal abstract int GetCount(string? source);

        internal DataStreamPlayer CreateWriter(ChannelConfig config)
        {
            return new DataStreamPlayer(config);
        }

        internal void RequestReset()
        {
            // GainLoop picks this flag up within roughly 100 ms and clears it.
            resetRequested = true;
        }

        protected override void ReleaseResources(bool disposing)
        {
            if (disposing)
            {
                // The flag and the wake come before the joins, and the writer is disposed only
                // after both threads have ended, so neither thread touches it afterwards.
                released = true;
                wakeEvent.Set();
                gainThread?.Join();
                controlThread?.Join();
                writer?.Dispose();
            }
            base.ReleaseResources(disposing);
        }
    }
}
