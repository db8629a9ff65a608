/*
 * A RectangleSplitter that stores three constructor settings and a two-level grid of string lists.
 * AddToCell, TryGetCell and Render each forward their arguments, with this layer, to a handler
 * looked up by key from Module1.Invoke.Invoke. The nested FilterClosure's two checks work the same
 * way. ZIndex is public and never assigned in this class.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    internal class SceneLayer : RectangleSplitter
    {
        private delegate void AddToCellHandler(SceneLayer p0, int p1, int p2, string p3);

        private delegate bool TryGetCellHandler(SceneLayer p0, RectangleSplitter.Rect p1, MapElement p2, out int p3, out int p4);

        private delegate void SceneDrawHandler(SceneLayer p0, Canvas p1, RectangleSplitter.Rect p2);

        /// <summary>
        /// Its empty constructor sets none of the public fields, so owner and predicate start as
        /// null and threshold as 0 until something assigns them. Matches and IsAccepted each pass
        /// this instance and one MapElement to a looked-up handler and return its bool.
        /// </summary>
        private sealed class FilterClosure
        {
            private delegate bool MatchesHandler(FilterClosure p0, MapElement p1);

            private delegate bool IsAcceptedHandler(FilterClosure p0, MapElement p1);

            public SceneLayer owner;

            public double threshold;

            public Func<MapElement, bool> predicate;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public FilterClosure()
            {
            }

            internal bool Matches(MapElement element)
            {
                try
                {
                    return ((MatchesHandler)(object)global::Module1.Invoke.Invoke(13502))(this, element);
                }
                catch
                {
                    throw;
                }
            }

            internal bool IsAccepted(MapElement element)
            {
                try
                {
                    return ((IsAcceptedHandler)(object)global::Module1.Invoke.Invoke(13503))(this, element);
                }
                catch
                {
                    throw;
                }
            }
        }

        private bool showAll;

        private bool highlight;

        private double size;

        public int ZIndex;

        /// <summary>
        /// Created empty along with the layer. No inner dictionary or list exists until something
        /// adds one.
        /// </summary>
        private Dictionary<int, Dictionary<int, List<string>>> cells = new Dictionary<int, Dictionary<int, List<string>>>();

        public SceneLayer(bool showAll, bool highlight, double size)
        {
            this.showAll = showAll;
            this.highlight = highlight;
            this.size = size;
        }

        /// <summary>
        /// Hands this layer, column, row and item to a looked-up handler; nothing is returned.
        /// </summary>
        private void AddToCell(int column, int row, string item)
        {
            try
            {
                ((AddToCellHandler)(object)global::Module1.Invoke.Invoke(13499))(this, column, row, item);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the handler's bool. Because column and row are out parameters, the caller can
        /// read them after any normal return, whatever the result.
        /// </summary>
        private bool TryGetCell(RectangleSplitter.Rect bounds, MapElement element, out int column, out int row)
        {
            try
            {
                return ((TryGetCellHandler)(object)global::Module1.Invoke.Invoke(13500))(this, bounds, element, out column, out row);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Passes this layer, the canvas and the bounds to a handler fetched on each call.
        /// </summary>
        public override void Render(Canvas canvas, RectangleSplitter.Rect bounds)
        {
            try
            {
                ((SceneDrawHandler)(object)global::Module1.Invoke.Invoke(13501))(this, canvas, bounds);
            }
            catch
            {
                throw;
            }
        }
    }
}
