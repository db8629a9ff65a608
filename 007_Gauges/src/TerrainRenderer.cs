/*
 * Keeps elevation grids and vertical profiles fetched from the panel client, cached by range, and
 * paints a grid as colored cells based on terrain height relative to the aircraft. UpdateState
 * copies position, altitude, track and per-display zoom from incoming remote data. GetDem,
 * GetProfile and TryGetCenter only read the caches; on a miss they record the wanted range in a
 * pending field and return nothing. A background worker wakes every 100 ms, fetches pending
 * ranges, and refetches or evicts cached entries whose center has drifted from the current
 * position. The two dictionaries are locked while read or written.
 */
using ObdeTro;
using BeldaLor;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading;

namespace Gauges
{
    sealed class TerrainRenderer
    {
        PanelInterfaceClient client;
        /// <summary>
        /// Set by UpdateState when any display has map option 6 on; the worker fetches DEM grids
        /// only while this is true, but fetches profiles regardless.
        /// </summary>
        internal bool terrainEnabled;
        /// <summary>
        /// Points to the most recently constructed renderer.
        /// </summary>
        internal static TerrainRenderer Instance;
        double latitude;
        double longitude;
        /// <summary>
        /// Aircraft altitude in meters, converted from the feet value in the "alt" array.
        /// </summary>
        double altitudeMeters;
        double track;
        /// <summary>
        /// Range requested by a draw that found no cached grid; null means nothing is waiting. The
        /// worker clears all four pending fields after each pass.
        /// </summary>
        int? pendingDemPrimary;
        int? pendingDemSecondary;
        int? pendingProfilePrimary;
        int? pendingProfileSecondary;
        const double FeetToMeters = 0.3048;
        Brush[][] textureBrushes;
        /// <summary>
        /// Keyed by range; shared by the drawing code and the worker, so every access locks it.
        /// </summary>
        Dictionary<int, DemData> demCache = new Dictionary<int, DemData>();
        /// <summary>
        /// Zoom of displays 0 and 1; a stale cache entry is refetched only when its key equals one
        /// of these, otherwise it is dropped.
        /// </summary>
        float[] zooms = new float[2];
        Dictionary<int, VerticalProfile> profileCache = new Dictionary<int, VerticalProfile>();
        /// <summary>
        /// Ascending bounds, in meters, on terrain height minus aircraft altitude: -2000, -1000,
        /// -500, -250, 1000, 2000 and 2500 ft. A cell takes the band of the first bound it is
        /// below, or the last brush set when it is above them all.
        /// </summary>
        double[] altitudeThresholds = new double[7] { -609.6, -304.8, -152.4, -76.2, 304.8, 609.6, 762.0 };
        /// <summary>
        /// Parallel to the bands: index 0 is null, so terrain more than 609.6 m below the aircraft
        /// is not painted; index 7 is used above 762 m.
        /// </summary>
        Brush[][] hatchBrushes = new Brush[][] 
        { 
            null, 
            new Brush[] 
            { 
                new HatchBrush(HatchStyle.Percent30, Palette.green) 
            }, 
            new Brush[] 
            { 
                new HatchBrush(HatchStyle.SmallCheckerBoard, Palette.green)
            }, 
            new Brush[] 
            { 
                new HatchBrush(HatchStyle.SmallCheckerBoard, Palette.green)
            }, 
            new Brush[] 
            { 
                new HatchBrush(HatchStyle.Percent30, Palette.orange)
            }, 
            new Brush[] 
            { 
                new HatchBrush(HatchStyle.SmallCheckerBoard, Palette.orange)
            }, 
            new Brush[] 
            { 
                new HatchBrush(HatchStyle.Percent30, Palette.red)
            }, 
            new Brush[] 
            { 
                new HatchBrush(HatchStyle.SmallCheckerBoard, Palette.red)
            }, 
        };
        
        public TerrainRenderer(PanelInterfaceClient client)
        {
            Instance = this;
            this.client = client;

            // Started before the brushes are built; the worker touches only the caches, not the
            // brushes. As a background thread it does not keep the process alive.
            new Thread(new ThreadStart(WorkerLoop)) { Name = "DEM worker", IsBackground = true }.Start();
            
            Bitmap terrainmap = Resources2.terrainmap;

            // A terrainmap.png in the working directory replaces the embedded bitmap; any failure
            // to load it falls back to the resource.
            try
            {
                terrainmap = (Bitmap)Image.FromFile("terrainmap.png");
            }
            catch
            {
                terrainmap = Resources2.terrainmap;
            }

            // The sheet holds 16x16 tiles: the x offset picks a color column and the rows at y 0,
            // 16 and 32 are three variants of it.
            Image[] green = {
                terrainmap.Clone(new Rectangle(0, 0,16,16), terrainmap.PixelFormat),
                terrainmap.Clone(new Rectangle(0, 16,16,16), terrainmap.PixelFormat),
                terrainmap.Clone(new Rectangle(0, 32,16,16), terrainmap.PixelFormat)};

            Image[] orange = {
                terrainmap.Clone(new Rectangle(16, 0,16,16), terrainmap.PixelFormat),
                terrainmap.Clone(new Rectangle(16, 16,16,16), terrainmap.PixelFormat),
                terrainmap.Clone(new Rectangle(16, 32,16,16), terrainmap.PixelFormat)};
        
            Image[] red = {
                terrainmap.Clone(new Rectangle(32, 0,16,16), terrainmap.PixelFormat),
                terrainmap.Clone(new Rectangle(32, 16,16,16), terrainmap.PixelFormat),
                terrainmap.Clone(new Rectangle(32, 32,16,16), terrainmap.PixelFormat)};

            Image[] rgreen = {
                terrainmap.Clone(new Rectangle(48, 0,16,16), terrainmap.PixelFormat),
                terrainmap.Clone(new Rectangle(48, 16,16,16), terrainmap.PixelFormat),
                terrainmap.Clone(new Rectangle(48, 32,16,16), terrainmap.PixelFormat)};

            Image[] rorange = {
                terrainmap.Clone(new Rectangle(80, 0,16,16), terrainmap.PixelFormat),
                terrainmap.Clone(new Rectangle(80, 16,16,16), terrainmap.PixelFormat),
                terrainmap.Clone(new Rectangle(80, 32,16,16), terrainmap.PixelFormat)};
        
            Image[] rred = {
                terrainmap.Clone(new Rectangle(112, 0,16,16), terrainmap.PixelFormat),
                terrainmap.Clone(new Rectangle(112, 16,16,16), terrainmap.PixelFormat),
                terrainmap.Clone(new Rectangle(112, 32,16,16), terrainmap.PixelFormat)};

            Image[] rcyan = {
                terrainmap.Clone(new Rectangle(128, 0,16,16), terrainmap.PixelFormat),
                terrainmap.Clone(new Rectangle(128, 16,16,16), terrainmap.PixelFormat),
                terrainmap.Clone(new Rectangle(128, 32,16,16), terrainmap.PixelFormat)};

            // Indexed like hatchBrushes, null first, but each band has three tiled variants chosen
            // per cell from its elevation.
            textureBrushes = new Brush[][]
            { 
                null, 
                new Brush[]
                {
                    new TextureBrush(green[0] as Image, WrapMode.Tile), 
                    new TextureBrush(green[1] as Image, WrapMode.Tile), 
                    new TextureBrush(green[2] as Image, WrapMode.Tile), 
                },
                new Brush[]
                {
                    new TextureBrush(orange[0] as Image, WrapMode.Tile), 
                    new TextureBrush(orange[1] as Image, WrapMode.Tile), 
                    new TextureBrush(orange[2] as Image, WrapMode.Tile), 
                },
                new Brush[]
                {
                    new TextureBrush(red[0] as Image, WrapMode.Tile), 
                    new TextureBrush(red[1] as Image, WrapMode.Tile), 
                    new TextureBrush(red[2] as Image, WrapMode.Tile), 
                },
                new Brush[]
                {
                    new TextureBrush(rgreen[0] as Image, WrapMode.Tile), 
                    new TextureBrush(rgreen[1] as Image, WrapMode.Tile), 
                    new TextureBrush(rgreen[2] as Image, WrapMode.Tile), 
                },
                new Brush[]
                {
                    new TextureBrush(rorange[0] as Image, WrapMode.Tile), 
                    new TextureBrush(rorange[1] as Image, WrapMode.Tile), 
                    new TextureBrush(rorange[2] as Image, WrapMode.Tile), 
                },
                new Brush[]
                {
                    new TextureBrush(rred[0] as Image, WrapMode.Tile), 
                    new TextureBrush(rred[1] as Image, WrapMode.Tile), 
                    new TextureBrush(rred[2] as Image, WrapMode.Tile), 
                },
                new Brush[]
                {
                    new TextureBrush(rcyan[0] as Image, WrapMode.Tile), 
                    new TextureBrush(rcyan[1] as Image, WrapMode.Tile), 
                    new TextureBrush(rcyan[2] as Image, WrapMode.Tile), 
                },
            };
        }

        internal static float BaseScale = 3.0f;

        /// <summary>
        /// Needs at least two displays in efisList, since zooms reads indices 0 and 1. A missing
        /// "pos" array leaves all state untouched; missing altitude or heading keeps the previous
        /// value.
        /// </summary>
        internal void UpdateState(ObdeTro.EFIS[] efisList, ObdeTro.RemoteData data)
        {
            double[] pos = ((BeldaLor.RemoteData)data).getDoubleArray("pos");
            if (pos == null) { return; }
            double[] alts = ((BeldaLor.RemoteData)data).getDoubleArray("alt");

            if (alts != null)
            {
                altitudeMeters = (double)alts[0] * FeetToMeters;
            }
 
            double[] heading = ((BeldaLor.RemoteData)data).getDoubleArray("heading");
            // Track comes from the second heading element.
            if (heading != null) { track = (double)heading[1]; }
            latitude = (double)pos[0];
            longitude = (double)pos[1];
            terrainEnabled = efisList.Any(efis => efis.mapOptions[6]);
            zooms[0] = efisList[0].zoom;
            zooms[1] = efisList[1].zoom;
        }

        /// <summary>
        /// Returns its input, so cache keys are the raw range values.
        /// </summary>
        int NormalizeRange(int range)
        {
            return range;
        }

        void FetchProfile(int range)
        {
            // Requests a profile over 1.1 times half the range, truncated; range 40 gives 22. A
            // null reply leaves the cache as it was.
            VerticalProfile profile = client.GetVerticalProfile(latitude, longitude, (int)(1.1 * range / 2.0));

            if (profile != null)
            {
                lock (profileCache)
                {
                    profileCache[range] = profile;
                }
            }
        }
        
        void FetchDem(int range)
        {
            range = NormalizeRange(range);
            // Sampling stride grows with range: 40 gives 2, 80 gives 4, 320 gives 16. Any range of
            // 20 or less uses 1; any other value not listed, such as 30 or 640, uses 32.
            int sample = 1;

            if (range <= 20)
            {
                sample = 1;
            }
            else if (range == 40)
            {
                sample = 2;
            }
            else if (range == 80)
            {
                sample = 4;
            }
            else if (range == 160)
            {
                sample = 8;
            }
            else if (range == 320)
            {
                sample = 16;
            }
            else
            {
                sample = 32;
            }

            // Grid extent is three times the range, e.g. 240 for range 80.
            int size = (int)(3 * range);

            // With the Terrain setting off the stride is doubled, halving resolution in each
            // direction.
            if (!DisplayForm.instance.settings.Terrain)
            {
                sample *= 2;
            }

            DemData dem = client.GetDem(latitude, longitude, size, sample);

            if (dem != null)
            {
                lock (demCache)
                {
                    demCache[range] = dem;
                }
            }
        }

        DemData GetDem(int range)
        {
            lock (demCache)
            {
                range = NormalizeRange(range);
                if (!demCache.ContainsKey(range)) { return null; }
                return demCache[range];
            }
        
        }

        /// <summary>
        /// On a miss the range is queued for the worker and null returned; the caller gets the
        /// profile on a later call once it is fetched.
        /// </summary>
        internal VerticalProfile GetProfile(int range, bool primary)
        {
            lock (profileCache)
            {
                if (profileCache.ContainsKey(range)) return profileCache[range];
            }

            if (primary)
            {
                pendingProfilePrimary = range;
            }
            else
            {
                pendingProfileSecondary = range;
            }

            return null;
        }

        /// <summary>
        /// Reports the center of the cached grid for this range; on a miss it queues a fetch and
        /// returns false with both outputs zero.
        /// </summary>
        internal bool TryGetCenter(int range, bool primary, out double centerLat, out double centerLon)
        {
            range = NormalizeRange(range);
            DemData dem = GetDem(range);

            if (dem == null)
            {
                centerLat = centerLon = 0;
                if (primary)
                {
                    pendingDemPrimary = range;
                }
                else
                {
                    pendingDemSecondary = range;
                }
                return false;
            }

            centerLat = dem.centerLat;
            centerLon = dem.centerLon;
            return true;
        }

        internal void DrawTerrain(Graphics g, float zoom, int width, int height, int range, bool textured)
        {
            DemData dem = GetDem(range);

            if (dem == null)
            {
                return;
            }

            // Pixel scale is width / 200 in integer division, e.g. 450 gives 2.
            DrawDem(g, zoom, width, height, width / 200, dem, textured);
        }

        /// <summary>
        /// Picks a window of cells centered in the grid that fits the target at this zoom and fills
        /// one rectangle per cell. xinc is the vertical cell size and yinc the horizontal one.
        /// Example: width 400, pixelScale 2, zoom 1, factor 2, latitude 60: latStep 1, lonStep 2, w
        /// 400 columns, xinc 2, yinc 1.
        /// </summary>
        void DrawDem(Graphics g, float zoom, int width, int height, float pixelScale, DemData dem, bool textured)
        {
            double cos = Math.Cos((double)dem.centerLat * Math.PI / 180.0);

            // real degrees per cell
            double latStep = 2.0 / (double)dem.factor;
            double lonStep = latStep / cos;

            int w = (int)(width / pixelScale / zoom * lonStep);
            int h = (int)(height / pixelScale / zoom * latStep);
            float xinc = (float)(pixelScale * zoom / latStep);
            float yinc = (float)(pixelScale * zoom / lonStep);

            // Negative when the window is larger than the grid; those rows and columns are skipped
            // by the bounds checks below.
            int starth = (dem.height - h) / 2;
            int startw = (dem.width - w) / 2;
            float starty = (float)((double)(height - h * xinc) / 2.0f);
            float startx = (float)((double)(width - w * yinc) / 2.0d);

            // Textured cells are drawn 9 / pixelScale times larger under a matching shrink
            // transform, so the 16 px tiles come out finer; pixelScale 2 gives scale 4.5.
            float scale = (textured ? (9f / pixelScale) : 1f);
            g.ScaleTransform(1f / scale, 1f / scale);
            yinc *= scale;
            xinc *= scale;
            for (int y = 0; y < h; y++)
            {
                int yy = y + starth;
                if (yy < 0 || yy >= dem.height) { continue; }
                for (int x = 0; x < w; x++)
                {
                    int xx = x + startw;
                    if (xx < 0 || xx >= dem.width) { continue; }
                    int i = xx + yy * dem.height;
                    short alt = dem.data[i];
                    // Cells at or below the grid's ground cutoff are left unpainted.
                    if (alt <= dem.groundCutoffAlt) { continue; }
                    Brush[][] brushes = (textured ? textureBrushes : hatchBrushes);

                    Brush[] bs = brushes.Last();
                    // Example: terrain 500 m with the aircraft at 800 m gives r = -300, which is
                    // first below -152.4 at index 2.
                    double r = (alt - altitudeMeters);

                    for (int bi = 0; bi < altitudeThresholds.Length; bi++)
                    {
                        if (r < altitudeThresholds[bi])
                        {
                            bs = brushes[bi];
                            break;
                        }
                    }

                    if (bs == null) { continue; }
                    Brush brush = bs[0];
                    if (bs.Length > 1)
                    {
                        // Hatch sets have one brush, so only texture sets reach here; elevation
                        // mod 3 varies the tile between neighboring heights.
                        brush = bs[alt % 3];
                    }

                    g.FillRectangle(brush, startx + (x * yinc), starty + (y * xinc), (float)yinc, (float)xinc);
                }
            }
            // Undoes the shrink applied above so the caller's Graphics is left at its previous
            // scale.
            g.ScaleTransform(scale, scale);
        }

        /// <summary>
        /// A grid counts as current while the aircraft is within 0.03 degrees of its center in both
        /// latitude and longitude.
        /// </summary>
        bool IsCurrent(DemData dem)
        {
            double lond = 0;
            double clatd = Math.Abs(latitude - dem.centerLat);

            lond = Math.Abs(longitude - dem.centerLon);

            return (clatd <= 3.0 * 1.0 / 100.0 && lond <= 3.0 * 1.0 / 100.0);
        }

        bool IsCurrent(VerticalProfile profile)
        {
            double lond = 0;
            double clatd = Math.Abs(latitude - profile.lat);
            lond = Math.Abs(longitude - profile.lon);
            double thd = Math.Abs(track - profile.track);
            // A profile also needs the track within 1 degree of the one it was taken on.
            return (clatd <= 3.0 * 1.0 / 100.0 && lond <= 3.0 * 1.0 / 100.0 && thd <= 2.0 / 2.0);
        }

        /// <summary>
        /// Runs forever on the worker thread: fetch queued DEM ranges, fetch queued profile ranges,
        /// then refresh or evict stale entries, then sleep 100 ms. A secondary request equal to the
        /// primary is skipped so one range is not fetched twice.
        /// </summary>
        void WorkerLoop()
        {
            while (true)
            {
                if (terrainEnabled)
                {
                    if (pendingDemPrimary != null)
                    {
                        FetchDem(pendingDemPrimary.Value);
                    }

                    if (pendingDemSecondary != null && pendingDemSecondary != pendingDemPrimary)
                    {
                        FetchDem(pendingDemSecondary.Value);
                    }

                    // Cleared only while terrain is enabled, so DEM requests made while it is off
                    // stay queued until it is switched on.
                    pendingDemSecondary = pendingDemPrimary = null;
                }

                if (pendingProfilePrimary != null)
                {
                    FetchProfile(pendingProfilePrimary.Value);
                }

                if (pendingProfileSecondary != null && pendingProfileSecondary != pendingProfilePrimary)
                {
                    FetchProfile(pendingProfileSecondary.Value);
                }

                pendingProfileSecondary = pendingProfilePrimary = null;

                lock (demCache)
                {
                    // ToList takes a snapshot of stale keys because the loop removes from the
                    // dictionary. FetchDem locks demCache again, which works because a thread may
                    // re-enter a lock it already holds.
                    foreach (int val in demCache.Where(entry => !IsCurrent(entry.Value)).Select(entry => entry.Key).ToList())
                    {
                        if (val == zooms[0] || val == zooms[1])
                        {
                            FetchDem(val);
                        }
                        else
                        {
                            demCache.Remove(val);
                        }
                    }
                }
                lock (profileCache)
                {
                    // Same refresh-or-evict pass for profiles, using position and track to decide
                    // staleness.
                    foreach (int val in profileCache.Where(entry => !IsCurrent(entry.Value)).Select(entry => entry.Key).ToList())
                    {
                        if (val == zooms[0] || val == zooms[1])
                        {
                            FetchProfile(val);
                        }
                        else
                        {
                            profileCache.Remove(val);
                        }
                    }
                }
                Thread.Sleep(100);
            }
        }
    }
}
