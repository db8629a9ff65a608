using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace TorviTix
{
    /// <summary>
    /// Binary form of a package: magic, version 0 and the length of the rest, then the font
    /// families (name and data), images, fonts, pens, brushes, string formats, paths and
    /// operations, each list led by its count. Fixed-size items are their fields in order.
    /// </summary>
    public static class BinarySerializer
    {
        internal const int Magic = 1178882640;

        public static byte[] Serialize(RemoteRenderingPackageSource package)
        {
            var body = new MemoryStream();
            var w = new BinaryWriter(body, Encoding.UTF8);
            WriteList(w, package.FontsFamilies, f =>
            {
                w.Write(f.Name ?? "");
                w.Write(f.Data?.Length ?? 0);
                if (f.Data != null) w.Write(f.Data);
            });
            WriteList(w, package.GetImages().ToList(), b => { w.Write(b.Length); w.Write(b); });
            WriteList(w, package.Fonts, f => { w.Write(f.FontFamily); w.Write(f.Size); w.Write((int)f.Style); w.Write((int)f.Unit); });
            WriteList(w, package.Pens, p =>
            {
                w.Write(p.Color);
                w.Write(p.Width);
                w.Write((int)p.StartCap);
                w.Write((int)p.EndCap);
                w.Write((int)p.DashStyle);
                WriteList(w, p.DashPattern ?? new float[0], w.Write);
            });
            WriteList(w, package.Brushes, b => WriteBrush(w, b));
            WriteList(w, package.Formats, f => { w.Write((int)f.Alignment); w.Write((int)f.LineAlignment); w.Write((int)f.FormatFlags); w.Write((int)f.Trimming); });
            WriteList(w, package.Paths, p => WritePath(w, p));
            WriteList(w, package.Operations, o => WriteOperation(w, o));
            w.Flush();

            var result = new MemoryStream();
            var header = new BinaryWriter(result);
            header.Write(Magic);
            header.Write(0);
            header.Write((int)body.Length);
            body.WriteTo(result);
            return result.ToArray();
        }

        private static void WriteList<T>(BinaryWriter w, ICollection<T> items, Action<T> write)
        {
            w.Write(items.Count);
            foreach (var item in items)
                write(item);
        }

        private static void WritePoints(BinaryWriter w, RemotePoint[] points) => WriteList(w, points, p => { w.Write(p.X); w.Write(p.Y); });

        private static void WriteBrush(BinaryWriter w, RemoteBrush brush)
        {
            w.Write((int)brush.Type);
            switch (brush)
            {
                case RemoteSolidBrush solid:
                    w.Write(solid.Color);
                    break;
                case RemoteHatchBrush hatch:
                    w.Write((int)hatch.Hatchstyle);
                    w.Write(hatch.ForeColor);
                    w.Write(hatch.BackColor);
                    break;
                default:
                    // A texture brush holds a local bitmap, which has no binary form.
                    throw new NotSupportedException();
            }
        }

        internal static void WritePath(BinaryWriter w, RemoteGraphicsPath path)
        {
            WriteList(w, path.Operations, operation =>
            {
                switch (operation)
                {
                    case AddLinesOperation lines:
                        w.Write((int)lines.Type);
                        WritePoints(w, lines.Points);
                        break;
                    case AddPolygonOperation polygon:
                        w.Write((int)polygon.Type);
                        WritePoints(w, polygon.Points);
                        break;
                    case AddCurveOperation curve:
                        w.Write((int)curve.Type);
                        WritePoints(w, curve.Points);
                        w.Write(curve.Tension);
                        break;
                    case AddPathOperation added:
                        w.Write((int)added.Type);
                        w.Write(added.Connect);
                        WritePath(w, added.AddingPath);
                        break;
                    default:
                        WriteFixed(w, operation);
                        break;
                }
            });
        }

        private static void WriteOperation(BinaryWriter w, DisplayOperation operation)
        {
            switch (operation)
            {
                case DrawLinesOperation lines:
                    w.Write((int)lines.Type);
                    w.Write(lines.PenId);
                    WritePoints(w, lines.Points);
                    break;
                case FillPolygonOperation polygon:
                    w.Write((int)polygon.Type);
                    w.Write(polygon.BrushId);
                    WritePoints(w, polygon.Points);
                    break;
                case DrawStringOperation text:
                    w.Write((int)text.Type);
                    w.Write(text.Text ?? "");
                    w.Write(text.FontId);
                    w.Write(text.BrushId);
                    w.Write(text.X);
                    w.Write(text.Y);
                    w.Write(text.Width);
                    w.Write(text.Height);
                    w.Write(text.FormatId);
                    w.Write(text.Outline);
                    break;
                default:
                    WriteFixed(w, operation);
                    break;
            }
        }

        private static void WriteFixed(BinaryWriter w, object item)
        {
            var bytes = new byte[Marshal.SizeOf(item.GetType())];
            var handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try
            {
                Marshal.StructureToPtr(item, handle.AddrOfPinnedObject(), false);
            }
            finally
            {
                handle.Free();
            }
            w.Write(bytes);
        }
    }

    /// <summary>
    /// Reads what BinarySerializer writes back into a RemoteRenderingPackage.
    /// </summary>
    public static class BinaryDeserializer
    {
        private static readonly Dictionary<PathOperation, Func<BasePathOperation>> PathOperations = new Dictionary<PathOperation, Func<BasePathOperation>>
        {
            { PathOperation.AddArc, () => new AddArcOperation() },
            { PathOperation.AddEllipse, () => new AddEllipseOperation() },
            { PathOperation.AddLine, () => new AddLineOperation() },
            { PathOperation.AddPie, () => new AddPieOperation() },
            { PathOperation.AddRectangle, () => new AddRectangleOperation() },
            { PathOperation.CloseFigure, () => new CloseFigureOperation() },
            { PathOperation.StartFigure, () => new StartFigureOperation() },
            { PathOperation.Transform, () => new TransformOperation() },
        };

        private static readonly Dictionary<DisplayOperationType, Func<DisplayOperationType, DisplayOperation>> Operations =
            new Dictionary<DisplayOperationType, Func<DisplayOperationType, DisplayOperation>>
            {
                { DisplayOperationType.BeginControl, t => new BeginControlOperation() },
                { DisplayOperationType.EndControl, t => new SimpleOperation(t) },
                { DisplayOperationType.ResetClip, t => new SimpleOperation(t) },
                { DisplayOperationType.ResetTransform, t => new SimpleOperation(t) },
                { DisplayOperationType.Clear, t => new ClearOperation() },
                { DisplayOperationType.DrawArc, t => new ArcOperation(t) },
                { DisplayOperationType.FillPie, t => new ArcOperation(t) },
                { DisplayOperationType.DrawEllipse, t => new ShapeOperation(t) },
                { DisplayOperationType.DrawRectangle, t => new ShapeOperation(t) },
                { DisplayOperationType.FillEllipse, t => new ShapeOperation(t) },
                { DisplayOperationType.FillRectangle, t => new ShapeOperation(t) },
                { DisplayOperationType.DrawImage, t => new DrawImageOperation() },
                { DisplayOperationType.DrawLine, t => new DrawLineOperation() },
                { DisplayOperationType.DrawPath, t => new PathDrawOperation(t) },
                { DisplayOperationType.FillPath, t => new PathDrawOperation(t) },
                { DisplayOperationType.Save, t => new StateOperation(t) },
                { DisplayOperationType.Restore, t => new StateOperation(t) },
                { DisplayOperationType.RotateTransform, t => new TransformChangeOperation(t) },
                { DisplayOperationType.ScaleTransform, t => new TransformChangeOperation(t) },
                { DisplayOperationType.TranslateTransform, t => new TransformChangeOperation(t) },
                { DisplayOperationType.SetSmoothingMode, t => new SetModeOperation(t) },
                { DisplayOperationType.SetPixelOffsetMode, t => new SetModeOperation(t) },
                { DisplayOperationType.SetInterpolationMode, t => new SetModeOperation(t) },
                { DisplayOperationType.SetCompositingQuality, t => new SetModeOperation(t) },
                { DisplayOperationType.SetCompositingMode, t => new SetModeOperation(t) },
            };

        /// <summary>
        /// Null when the data is shorter than its header says; a wrong magic or version throws.
        /// </summary>
        public static RemoteRenderingPackage Deserialize(byte[] data)
        {
            if (data.Length < 12)
                return null;
            var r = new BinaryReader(new MemoryStream(data, false), Encoding.UTF8);
            if (r.ReadInt32() != BinarySerializer.Magic || r.ReadInt32() != 0)
                throw new ArgumentException();
            if (data.Length - 12 < r.ReadInt32())
                return null;

            return new RemoteRenderingPackage
            {
                FontFamilies = ReadList(r, () => new RemoteFontFamily(r.ReadString(), ReadBytes(r))),
                Images = ReadList(r, () => r.ReadBytes(r.ReadInt32())),
                Fonts = ReadList(r, () => new RemoteFontRaw { FontFamily = r.ReadInt32(), Size = r.ReadSingle(), Style = (RemoteFontStyle)r.ReadInt32(), Unit = (RemoteGraphicsUnit)r.ReadInt32() }),
                Pens = ReadList(r, ReadPen),
                Brushes = ReadList(r, () => ReadBrush(r)),
                Formats = ReadList(r, () => new RemoteStringFormat
                {
                    Alignment = (RemoteStringAlignment)r.ReadInt32(), LineAlignment = (RemoteStringAlignment)r.ReadInt32(),
                    FormatFlags = (System.Drawing.StringFormatFlags)r.ReadInt32(), Trimming = (RemoteStringTrimming)r.ReadInt32()
                }),
                Paths = ReadList(r, () => ReadPath(r)),
                Operations = ReadList(r, () => ReadOperation(r)),
            };

            RemotePen ReadPen()
            {
                var pen = new RemotePen(r.ReadInt32(), r.ReadSingle())
                {
                    StartCap = (System.Drawing.Drawing2D.LineCap)r.ReadInt32(),
                    EndCap = (System.Drawing.Drawing2D.LineCap)r.ReadInt32(),
                    DashStyle = (RemoteDashStyle)r.ReadInt32(),
                };
                var pattern = ReadList(r, r.ReadSingle);
                pen.DashPattern = pattern.Count > 0 ? pattern.ToArray() : null;
                return pen;
            }
        }

        private static byte[] ReadBytes(BinaryReader r)
        {
            int length = r.ReadInt32();
            return length > 0 ? r.ReadBytes(length) : null;
        }

        private static List<T> ReadList<T>(BinaryReader r, Func<T> read)
        {
            int count = r.ReadInt32();
            if (count < 0)
                throw new InvalidDataException();
            var list = new List<T>();
            for (int i = 0; i < count; i++)
                list.Add(read());
            return list;
        }

        private static RemotePoint[] ReadPoints(BinaryReader r) => ReadList(r, () => new RemotePoint(r.ReadSingle(), r.ReadSingle())).ToArray();

        private static RemoteBrush ReadBrush(BinaryReader r)
        {
            switch ((BrushType)r.ReadInt32())
            {
                case BrushType.Solid:
                    return new RemoteSolidBrush(r.ReadInt32());
                case BrushType.Hatch:
                    return new RemoteHatchBrush((System.Drawing.Drawing2D.HatchStyle)r.ReadInt32(), r.ReadInt32(), r.ReadInt32());
                default:
                    throw new InvalidDataException();
            }
        }

        private static RemoteGraphicsPath ReadPath(BinaryReader r)
        {
            var path = new RemoteGraphicsPath();
            path.Operations.AddRange(ReadList(r, () =>
            {
                var type = (PathOperation)r.ReadInt32();
                switch (type)
                {
                    case PathOperation.AddLines:
                        return new AddLinesOperation { Points = ReadPoints(r) };
                    case PathOperation.AddPolygon:
                        return new AddPolygonOperation { Points = ReadPoints(r) };
                    case PathOperation.AddCurve:
                        return new AddCurveOperation { Points = ReadPoints(r), Tension = r.ReadSingle() };
                    case PathOperation.AddPath:
                        return new AddPathOperation { Connect = r.ReadBoolean(), AddingPath = ReadPath(r) };
                    default:
                        return ReadFixed(r, PathOperations[type]());
                }
            }));
            return path;
        }

        private static DisplayOperation ReadOperation(BinaryReader r)
        {
            var type = (DisplayOperationType)r.ReadInt32();
            switch (type)
            {
                case DisplayOperationType.DrawLines:
                    return new DrawLinesOperation { PenId = r.ReadInt32(), Points = ReadPoints(r) };
                case DisplayOperationType.FillPolygon:
                    return new FillPolygonOperation { BrushId = r.ReadInt32(), Points = ReadPoints(r) };
                case DisplayOperationType.DrawString:
                    return new DrawStringOperation
                    {
                        Text = r.ReadString(), FontId = r.ReadInt32(), BrushId = r.ReadInt32(), X = r.ReadSingle(), Y = r.ReadSingle(),
                        Width = r.ReadSingle(), Height = r.ReadSingle(), FormatId = r.ReadInt32(), Outline = r.ReadBoolean()
                    };
                case DisplayOperationType.SetClip:
                    var clip = (SetClipType)r.ReadInt32();
                    r.BaseStream.Position -= 4;
                    return ReadFixed(r, clip == SetClipType.Path ? (DisplayOperation)new SetClipPathOperation() : new SetClipRectangleOperation());
                default:
                    return ReadFixed(r, Operations[type](type));
            }
        }

        /// <summary>
        /// The type number was read already; the whole item, type included, is read again into
        /// the new object.
        /// </summary>
        private static T ReadFixed<T>(BinaryReader r, T item)
        {
            r.BaseStream.Position -= 4;
            var bytes = r.ReadBytes(Marshal.SizeOf(item.GetType()));
            var handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try
            {
                Marshal.PtrToStructure(handle.AddrOfPinnedObject(), item);
            }
            finally
            {
                handle.Free();
            }
            return item;
        }
    }
}
