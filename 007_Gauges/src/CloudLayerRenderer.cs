/*
 * Runs the weather radar's background work and keeps the bitmap that Render later draws. A read
 * thread polls the weather client once a second. It either builds a CloudRadar straight from
 * prerendered intensities, or syncs a cloud buffer and queues clouds that still lack a noise
 * pattern. A pattern thread fills in those patterns, and a new CloudRadar is overlaid only once
 * every buffered cloud has one. A timing thread repaints the bitmap every 100 ms, and the static
 * imageLock serialises drawing into and out of it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;

using System.Threading;

using ObdeTro;
using BeldaLor;

namespace Gauges
{
    internal sealed partial class CloudLayerRenderer
    {
        #region Singelton stuff
        private static CloudLayerRenderer instance;
        private Thread readThread;
        private Thread timingThread;
        private Thread patternThread;
        private int viewOffset;
        private volatile bool stopped;
        public int Level;

        /// <summary>
        /// Each instance starts its own three threads, which exit only when stopped is set; as
        /// background threads they do not keep the process alive.
        /// </summary>
        private CloudLayerRenderer()
        {
            radarImage = new Bitmap(
                    CloudRadar.ImageSize,
                    CloudRadar.ImageSize,
                    PixelFormat.Format32bppPArgb);
            readThread = new Thread(
                    new ThreadStart(ReadLoop));
            readThread.IsBackground = true;
            readThread.Start();
            timingThread = new Thread(
                    new ThreadStart(TimingLoop));
            timingThread.IsBackground = true;
            timingThread.Start();
            patternThread = new Thread(
                    new ThreadStart(PatternLoop));
            patternThread.IsBackground = true;
            patternThread.Start();
        }

        /// <summary>
        /// One entry per render index; -1 never equals a version counter that starts at 0, so the
        /// first Render for each index clears the bitmap.
        /// </summary>
        private int[] renderedVersions = new int[] { -1, -1 };

        internal bool IsStandardMode
        {
            get { return DisplayMode < 3; }
        }

        public static CloudLayerRenderer Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new CloudLayerRenderer();
                }
                return instance;
            }

        }

        public static void ResetInstance()
        {
            // The renderer is replaced only when CloudRadar.TrySetRange returns true; the old
            // instance's threads see stopped and exit after their current sleep or wait.
            if (CloudRadar.TrySetRange())
            {
                if (instance != null) instance.stopped = true;
                instance = new CloudLayerRenderer();
            }
        }

        #endregion

        /// <summary>
        /// Static, so it is shared by every instance, including one being replaced by
        /// ResetInstance.
        /// </summary>
        private static object imageLock = new object();
        private int lastDisplayMode = -1;
        private int renderedDisplayMode = -1;

        public static int CloudCoverage = 0;
        public static int DisplayMode = 0;
        public static int[] RenderVersions = new int[2];
        public static bool[] LayerEnabled = new bool[13];

        private Dictionary<int, GraphicsPath[]> pathCache = new Dictionary<int, GraphicsPath[]>();

        private Dictionary<int, DateTime> pathCacheTimes = new Dictionary<int, DateTime>();

        public int ViewOffset // altitude offset between ownship altitude and optical radar offset to the weather layers
        {
            get
            {
                return viewOffset;
            }
            set
            {
                // Only a real change forces a redraw, so setting the same offset again costs
                // nothing.
                if (viewOffset == value) { return; }
                viewOffset = value;
                needsRedraw = true;
            }
        }

        private double UpperLimit
        {
            get
            {
                // The band handed to CloudRadar spans 1.7 either side of the offset: an offset of
                // 2 gives 0.3 to 3.7.
                return 1.7 + ViewOffset;
            }
        }

        private double LowerLimit
        {
            get
            {
                return -1.7 + ViewOffset;
            }
        }

        public void Configure(double? latitude, double? longitude, double? track, double? heading, double range, double level)
        {
            this.latitude = latitude;
            this.longitude = longitude;
            this.track = track;
            this.heading = heading;
            this.range = range;
            // The cast truncates toward zero, so a level of 2.9 becomes 2.
            Level = (int)level;
        }

        public bool isEnabled;
        private double? latitude;
        private double? longitude;
        private double? track;
        private double? heading;
        private double range;
        private Bitmap radarImage;
        private bool needsRedraw;
        private CloudRadar currentRadar;

        private void TimingLoop() // Radar timing thread
        {
            while (!stopped)
            {
                Thread.Sleep(100);
                if (isEnabled)
                {
                    RedrawImage();
                }
            }
        }

        private void ReadLoop() // Radar read thread
        {
            float lastMaxIntensity = 0;
            List<Cloud> cloudBuffer = new List<Cloud>();
            while (!stopped)
            {
                Thread.Sleep(1000); // query the cloud status once per second
                if (isEnabled &&
                    latitude.HasValue &&
                    longitude.HasValue
                    )
                {
                    // newRight stays true only while coverage, display mode and the radar's Sync
                    // all match what was last used. It is sent to the weather client and, for
                    // prerendered reports, lets the loop keep the current image.
                    bool newRight = true;
                    if (lastMaxIntensity != CloudCoverage)
                    {
                        newRight = false;
                        needsRedraw = true;
                        lastMaxIntensity = CloudCoverage;
                    }
                    if (lastDisplayMode != DisplayMode)
                    {
                        newRight = false;
                        needsRedraw = true;
                        lastDisplayMode = DisplayMode;
                    }
                    if (currentRadar != null)
                    {
                        if (currentRadar.Sync != Level) newRight = false;
                    }
                    CloudReport cr = DisplayForm.instance.client.GetWeather(latitude.Value, longitude.Value, newRight);
                    if (cr != null)
                    {
                        if (cr.prerenderedCloudIntensity != null)
                        {
                            // continue goes on to the next one-second poll, leaving currentRadar
                            // and the bitmap as they are.
                            if (currentRadar != null && newRight)
                            {
                                // we still need the same image as before, so we nothing else to do
                                continue;
                            }

                            CloudRadar newWeatherSection = new CloudRadar(cr.prerenderedCloudIntensity);
                            lock (imageLock)
                            {
                                // The previous radar is passed in so the new one overlays the
                                // existing image; currentRadar is swapped only after this drawing
                                // finishes.
                                newWeatherSection.DrawOverlay(radarImage, currentRadar);
                            }
                            currentRadar = newWeatherSection;
                        }
                        else
                        {
                            processCloudReport(cr, cloudBuffer);
                        }
                    }
                }
            }
        }

        private void processCloudReport(CloudReport cloudReport, List<Cloud> cloudBuffer)
        {
            if (
                cloudReport.clouds == null
                ) return;

            // Clouds with no layers are dropped before any comparison, so they never enter the
            // buffer.
            List<Cloud> newclouds = cloudReport.clouds
                        .Where(t => t.layers > 0)
                        .ToList();
            if (!this.needsRedraw)
            {
                // Comparing in both directions by Cloud equality flags a redraw when any cloud
                // appeared or vanished; a redraw that is already pending is not cleared here.
                needsRedraw = newclouds.Any(t => !cloudBuffer.Contains(t)) ||
                    cloudBuffer.Any(t => !newclouds.Contains(t));
            }
            // Updating the buffer in place keeps the existing Cloud objects, and with them their
            // generated patterns, for clouds still reported.
            cloudBuffer.RemoveAll(t => !newclouds.Contains(t));
            cloudBuffer.AddRange(newclouds
                        .Where(t => !cloudBuffer.Contains(t))
                        );
            // While any buffered cloud lacks a pattern no radar is built, and needsRedraw stays
            // set, so the build happens on a later poll once all patterns exist.
            if (cloudBuffer.Any(t => t.pattern == null))
            {
                this.needsRedraw = true;
                lock (patternQueue)
                {
                    foreach (Cloud c in cloudBuffer)
                    {
                        // The Contains check stops a cloud from being queued again on later polls
                        // while it still waits for its pattern.
                        if (c.pattern == null && !patternQueue.Contains(c))
                        {
                            patternQueue.Enqueue(c);
                            patternRequested.Set();
                        }
                    }
                }
            }
            else if (this.needsRedraw && track.HasValue)
            {
                CloudRadar newWeatherSection = new CloudRadar(
                    cloudReport.lat,
                    cloudReport.lon,
                    cloudBuffer,
                    track.Value,
                    UpperLimit,
                    this.LowerLimit,
                    latitude.Value, longitude.Value);
                lock (imageLock)
                {
                    newWeatherSection.DrawOverlay(radarImage, currentRadar);
                }
                currentRadar = newWeatherSection;
                this.needsRedraw = false;
            }
        }

        private void RedrawImage()
        {
            lock (imageLock)
            {
                using (Graphics g = Graphics.FromImage(radarImage))
                {
                    g.CompositingQuality = CompositingQuality.HighSpeed;
                    g.PixelOffsetMode = PixelOffsetMode.HighSpeed;
                    g.SmoothingMode = SmoothingMode.HighSpeed;
                    // With this setup value at 0, each 100 ms tick lays black at alpha 4 over the
                    // whole image, so older content darkens gradually instead of being cleared.
                    if (DisplayForm.instance.GetSetupItemValue(CockpitSetupItemsEnum.defaultWheater) == 0x00)
                    {
                        using (Brush brush = new SolidBrush(Color.FromArgb(4, Color.Black)))
                        {
                            g.FillRectangle(brush, new Rectangle(0, 0, radarImage.Width, radarImage.Height));
                        }
                    }
                    // Copying the fields to locals means a concurrent Configure cannot null them
                    // between the HasValue checks and the call.
                    double? lat = this.latitude, lon = this.longitude, hdg = this.heading;
                    if (currentRadar != null && lat.HasValue && lon.HasValue && hdg.HasValue)
                    {
                        currentRadar.DrawRadar(g, lat.Value, lon.Value, hdg.Value, this.range);
                    }
                }
            }
        }

        private void PatternLoop()
        {
            while (!stopped)
            {
                // The one-second timeout lets the loop recheck stopped even when no pattern is
                // requested.
                patternRequested.WaitOne(1000);
                Cloud c = null;
                do
                {
                    c = null;
                    lock (patternQueue)
                    {
                        // In a do-while, continue jumps to the condition; c is still null there,
                        // so an empty queue ends the drain without calling GeneratePattern.
                        if (patternQueue.Count == 0) continue;
                        c = patternQueue.Dequeue();
                    }
                    GeneratePattern(c);
                }
                while (c != null);

            }
        }

        private Queue<Cloud> patternQueue = new Queue<Cloud>();
        private AutoResetEvent patternRequested = new AutoResetEvent(false);

        private void GeneratePattern(Cloud cloud)
        {
            // Each side holds 50 cells per unit of RangeNm: a RangeNm of 40 gives a 2000 by 2000
            // array.
            int size = 50 * CloudRadar.RangeNm;
            PerlinNoise perlinNoise = new PerlinNoise(30, 30, cloud.seed());
            // PrecipRate 5 leaves values at the noise plus 128; each unit lower subtracts 10, so a
            // rate of 2 lowers every cell by 30.
            float offset = (5 - cloud.PrecipRate) * 10;
            float[,] pattern = new float[size, size];
            for (int row = 0; row < size; row++)
            {
                // Rows and columns map onto 0 up to, but not including, 30, matching the 30 by 30
                // noise grid.
                float x = 30 * row / (float)size;
                for (int column = 0; column < size; column++)
                {
                    float y = 30 * column / (float)size;
                    pattern[row, column] = perlinNoise.GetRandomHeight(x, y, 127f, 0.2f, 1.2f, 0.56f, 15) + 128 - offset;
                }
            }
            // The array is assigned only after it is fully filled, so processCloudReport's null
            // check treats the cloud as pending until then.
            cloud.pattern = pattern;
        }
    }
}
