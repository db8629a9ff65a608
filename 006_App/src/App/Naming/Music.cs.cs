/*
 * SurfaceBrush is a texture-type brush that pairs a Surface with a Pivot, both fixed at
 * construction and exposed read-only.
 */
using System.Runtime.CompilerServices;

namespace App.Naming
{
    internal class SurfaceBrush : Brush2
    {
        public Pivot Pivot
        {
            get
            {
                return this.pivot;
            }
        }

        public Surface Surface
        {
            get
            {
                return this.surface;
            }
        }

        /// <summary>
        /// The base constructor receives TileVisual.Texture, which tags this brush type.
        /// </summary>
        public SurfaceBrush(Surface surface, Pivot pivot) : base(TileVisual.Texture)
        {
            this.pivot = pivot;
            this.surface = surface;
        }

        private readonly Pivot pivot;

        private readonly Surface surface;
    }
}
