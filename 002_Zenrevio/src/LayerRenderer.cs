/*
 * Keeps a Direct2D layer record inside LayerRenderer's layer scope: PushedLayer holds the layer
 * parameters and clip geometry it was built with, and its override pops the layer from the device
 * context it is given.
 */
using System;
using System.Runtime.CompilerServices;
using SharpDX.Direct2D1;

internal partial class LayerRenderer : IDisposable, IDrawingContext
{
    private sealed partial class LayerScope : IDisposable
    {
        private class PushedLayer : _pIcjDHdyMnk0vNKGxJaHjIsaIHp
        {
            private LayerParameters1 parameters;

            private Geometry geometry;

            public LayerParameters1 Parameters
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return parameters;
                }
            }

            public Geometry clipGeometry
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return geometry;
                }
            }

            /// <summary>
            /// Only stores the values and hands the device context to the base constructor; no
            /// layer is pushed here.
            /// </summary>
            public PushedLayer(DeviceContext br, LayerParameters1 bs, Geometry bt): base(br)
            {
                parameters = bs;
                geometry = bt;
            }

            /// <summary>
            /// PopLayer removes the most recently pushed layer on the target, so pops must run in
            /// reverse order of their pushes.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public override void _KMxqvsQNx2GJvDhBDy4JjgrvyYI(DeviceContext br)
            {
                ((RenderTarget)br).PopLayer();
            }
        }
    }
}
