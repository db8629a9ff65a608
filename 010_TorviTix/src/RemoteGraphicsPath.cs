using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace TorviTix
{
    /// <summary>
    /// A GraphicsPath kept as the list of calls that built it. Two paths are equal when their
    /// binary forms are, so equal paths share one id in a package.
    /// </summary>
    public class RemoteGraphicsPath
    {
        public List<BasePathOperation> Operations { get; } = new List<BasePathOperation>();

        public void AddArc(float x, float y, float width, float height, float startAngle, float sweepAngle) =>
            Operations.Add(new AddArcOperation { X = x, Y = y, Width = width, Height = height, StartAngle = startAngle, SweepAngle = sweepAngle });

        public void AddCurve(RemotePoint[] points, float tension = 0.5f) => Operations.Add(new AddCurveOperation { Points = points, Tension = tension });

        public void AddEllipse(float x, float y, float width, float height) =>
            Operations.Add(new AddEllipseOperation { X = x, Y = y, Width = width, Height = height });

        public void AddLine(float x1, float y1, float x2, float y2) => Operations.Add(new AddLineOperation { X1 = x1, Y1 = y1, X2 = x2, Y2 = y2 });

        public void AddLines(RemotePoint[] points) => Operations.Add(new AddLinesOperation { Points = points });

        public void AddPath(RemoteGraphicsPath path, bool connect) => Operations.Add(new AddPathOperation { AddingPath = path, Connect = connect });

        public void AddPie(float x, float y, float width, float height, float startAngle, float sweepAngle) =>
            Operations.Add(new AddPieOperation { X = x, Y = y, Width = width, Height = height, StartAngle = startAngle, SweepAngle = sweepAngle });

        public void AddPolygon(RemotePoint[] points) => Operations.Add(new AddPolygonOperation { Points = points });

        public void AddRectangle(float x, float y, float width, float height) =>
            Operations.Add(new AddRectangleOperation { X = x, Y = y, Width = width, Height = height });

        public void CloseFigure() => Operations.Add(new CloseFigureOperation());

        public void StartFigure() => Operations.Add(new StartFigureOperation());

        public void Transform(float m11, float m12, float m21, float m22, float dx, float dy) =>
            Operations.Add(new TransformOperation { M11 = m11, M12 = m12, M21 = m21, M22 = m22, Dx = dx, Dy = dy });

        private byte[] ToBytes()
        {
            var ms = new MemoryStream();
            BinarySerializer.WritePath(new BinaryWriter(ms), this);
            return ms.ToArray();
        }

        public override bool Equals(object obj) => obj is RemoteGraphicsPath p && ToBytes().SequenceEqual(p.ToBytes());

        public override int GetHashCode() => ToBytes().Aggregate(17, (h, b) => unchecked(h * 31 + b));
    }

    /// <summary>
    /// The fixed-size operations are written as their fields in order, Type first (the layout
    /// DisplayListReader marshals back).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public abstract class BasePathOperation
    {
        protected BasePathOperation(PathOperation type) { Type = type; }

        public PathOperation Type;
    }

    [StructLayout(LayoutKind.Sequential)]
    public class AddArcOperation : BasePathOperation
    {
        public AddArcOperation() : base(PathOperation.AddArc) { }
        public float X, Y, Width, Height, StartAngle, SweepAngle;
    }

    [StructLayout(LayoutKind.Sequential)]
    public class AddPieOperation : BasePathOperation
    {
        public AddPieOperation() : base(PathOperation.AddPie) { }
        public float X, Y, Width, Height, StartAngle, SweepAngle;
    }

    [StructLayout(LayoutKind.Sequential)]
    public class AddEllipseOperation : BasePathOperation
    {
        public AddEllipseOperation() : base(PathOperation.AddEllipse) { }
        public float X, Y, Width, Height;
    }

    [StructLayout(LayoutKind.Sequential)]
    public class AddRectangleOperation : BasePathOperation
    {
        public AddRectangleOperation() : base(PathOperation.AddRectangle) { }
        public float X, Y, Width, Height;
    }

    [StructLayout(LayoutKind.Sequential)]
    public class AddLineOperation : BasePathOperation
    {
        public AddLineOperation() : base(PathOperation.AddLine) { }
        public float X1, Y1, X2, Y2;
    }

    [StructLayout(LayoutKind.Sequential)]
    public class CloseFigureOperation : BasePathOperation
    {
        public CloseFigureOperation() : base(PathOperation.CloseFigure) { }
    }

    [StructLayout(LayoutKind.Sequential)]
    public class StartFigureOperation : BasePathOperation
    {
        public StartFigureOperation() : base(PathOperation.StartFigure) { }
    }

    [StructLayout(LayoutKind.Sequential)]
    public class TransformOperation : BasePathOperation
    {
        public TransformOperation() : base(PathOperation.Transform) { }
        public float M11, M12, M21, M22, Dx, Dy;
    }

    /// <summary>
    /// The operations below hold a list and are written by hand.
    /// </summary>
    public class AddLinesOperation : BasePathOperation
    {
        public AddLinesOperation() : base(PathOperation.AddLines) { }
        public RemotePoint[] Points;
    }

    public class AddPolygonOperation : BasePathOperation
    {
        public AddPolygonOperation() : base(PathOperation.AddPolygon) { }
        public RemotePoint[] Points;
    }

    public class AddCurveOperation : BasePathOperation
    {
        public AddCurveOperation() : base(PathOperation.AddCurve) { }
        public RemotePoint[] Points;
        public float Tension;
    }

    public class AddPathOperation : BasePathOperation
    {
        public AddPathOperation() : base(PathOperation.AddPath) { }
        public RemoteGraphicsPath AddingPath;
        public bool Connect;
    }
}
