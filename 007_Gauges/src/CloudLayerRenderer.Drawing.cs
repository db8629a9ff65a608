/*
 * Draws the shared radar bitmap onto a gauge's Graphics and trims a cache of GraphicsPath arrays.
 * Render first swaps in a blank bitmap whenever the display mode or the caller's render version
 * has changed. It then maps the aircraft's projected pixel to the origin, rotated and scaled by
 * zoom, and draws under imageLock so the background threads cannot paint or replace the image
 * mid-draw. PruneCache frees cached paths whose stored time is more than ten seconds old.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using BeldaLor;
using ObdeTro;

namespace Gauges
{
    internal sealed partial class CloudLayerRenderer
    {
        /// <summary>
        /// Mode 0 reads WXR+T and 4 reads TEST; any other value, such as 1 or 3, falls back to WXR.
        /// </summary>
        public static string ModeLabel
        {
            get
            {
                switch (DisplayMode)
                {
                    case 0:
                        {
                            return "WXR+T";
                        }
                    case 4:
                        {
                            return "TEST";
                        }
                    default:
                        {
                            return "WXR";
                        }
                }
            }
        }

        public void Render(
            Graphics graphics, double longitude, double latitude, double airplaneHeading, double zoom, ImageAttributes atr, int i)
        {
            if (currentRadar == null || radarImage == null) return;
            // i indexes two-entry arrays, so only 0 and 1 are valid; a changed version or mode
            // discards the old picture, and the next redraw tick paints into the fresh bitmap.
            if (
                DisplayMode != renderedDisplayMode ||
                RenderVersions[i] != renderedVersions[i])
            {
                lock (imageLock)
                {
                    radarImage = new Bitmap(
                   CloudRadar.ImageSize,
                   CloudRadar.ImageSize,
                   PixelFormat.Format32bppPArgb);
                }
                renderedDisplayMode = DisplayMode;
                renderedVersions[i] = RenderVersions[i];
            }
            GraphicsState gs = graphics.Save();
            // These settings last only until Restore at the end, so the caller's Graphics keeps
            // its own modes afterwards.
            graphics.CompositingMode = CompositingMode.SourceCopy;
            graphics.CompositingQuality = CompositingQuality.HighSpeed;
            graphics.PixelOffsetMode = PixelOffsetMode.None;
            graphics.SmoothingMode = SmoothingMode.None;
            if (DisplayForm.instance.GetSetupItemValue(CockpitSetupItemsEnum.radarInterpolation) == 0)
            {
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;
            }
            else
            {
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            }
            if (DisplayMode == 4)
            {
                // Test mode ignores position and heading and shows the whole image at a fixed size
                // and offset.
                graphics.ScaleTransform(0.1024f, 0.1024f);
                graphics.TranslateTransform(-1024f, -1022f);
            }
            else
            {
                float x;
                float y;
                currentRadar.ProjectToPixel(longitude, latitude, out x, out y);
                // Transforms prepend by default, so points are translated first, then scaled, then
                // rotated, which puts the aircraft pixel on the caller's origin. With zoom 40 and
                // RangeNm 80 the scale is 0.5.
                graphics.RotateTransform((float)(-airplaneHeading + currentRadar.TrueHeading));
                float scale = (float)(zoom / CloudRadar.RangeNm);
                graphics.ScaleTransform(scale, scale);
                graphics.TranslateTransform(-x, -y);
            }
            lock (imageLock)
            {
                graphics.DrawImage(radarImage, new System.Drawing.Rectangle(0, 0, radarImage.Width, radarImage.Height), 0, 0, radarImage.Width, radarImage.Height, GraphicsUnit.Pixel, atr);
            }

            graphics.Restore(gs);

        }

        internal void PruneCache()
        {
            lock (pathCacheTimes)
            {
                List<int> forDeletion = new List<int>();
                // Expired keys are gathered first because removing entries from a dictionary while
                // enumerating it throws.
                foreach (int key in pathCacheTimes.Keys)
                {
                    if (pathCacheTimes[key].AddSeconds(10) < DateTime.Now)
                    {
                        forDeletion.Add(key);
                    }
                }
                foreach (int i in forDeletion)
                {
                    pathCacheTimes.Remove(i);
                    // Each path is disposed before its entry is dropped, releasing its GDI+
                    // resources.
                    foreach (var item in pathCache[i])
                    {
                        item.Dispose();
                    }
                    pathCache.Remove(i);
                }
                return;
            }
        }
    }
}
