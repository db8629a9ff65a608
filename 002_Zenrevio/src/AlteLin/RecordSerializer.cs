/*
 * Turns binary buffers into records implementing IBinaryRecord and packs values into buffers.
 * Deserialize picks the record type from the header's TypeId among the ids given to RegisterType
 * and marshals the buffer into that type. It then fills one trailing field, a zero-terminated
 * string or an object array, from the same buffer using a FieldLayout from ResolveLayout.
 * Per-base-type subtype maps let a uint stored in a record select the element type, and the
 * Serialize helpers lay items out back to back or as fixed-width rows sized from the first item.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
namespace AlteLin {
    /// <summary>Converts registered record types to and from their binary layout.</summary>
    internal partial class RecordSerializer {
        /// <summary>Associates an ID with a type.</summary>
        internal void RegisterType<TRecord>(uint id) where TRecord: IBinaryRecord {
            // Re-registering an id replaces the earlier type; Deserialize looks header.TypeId up
            // here.
            registeredTypes[id] = typeof(TRecord);
        }

        /// <summary>
        /// Checks the subtype map for baseType first. On a miss it falls back to the global
        /// registrations, which throw KeyNotFoundException for an unknown id, and caches the type
        /// only when it is assignable to baseType.
        /// </summary>
        private Type ResolveElementType(Type baseType, uint id) {
            Dictionary<uint, Type> known;
            if (!subtypes.TryGetValue(baseType, out known)) {
                known = new Dictionary<uint, Type>();
                subtypes.Add(baseType, known);
            }
            Type type;
            if (!known.TryGetValue(id, out type)) {
                type = registeredTypes[id];
                if (baseType.IsAssignableFrom(type)) {
                    known[id] = type;
                }
            }
            return type;
        }
        
        /// <summary>
        /// Consults only the subtype map, not the global registrations, and creates an empty map
        /// for baseType on first query.
        /// </summary>
        private bool IsElementRegistered(Type baseType, uint id) {
            Dictionary<uint, Type> known;
            if (!subtypes.TryGetValue(baseType, out known)) {
                known = new Dictionary<uint, Type>();
                subtypes.Add(baseType, known);
            }
            
            Type type;
            return known.TryGetValue(id, out type);
        }

        /// <summary>
        /// Adds or replaces an entry in TRecord's subtype map; type is not checked against TRecord
        /// here.
        /// </summary>
        public void RegisterSubtype<TRecord>(uint id, Type type) where TRecord: IBinaryRecord {
            Dictionary<uint, Type> known;
            if (!subtypes.TryGetValue(typeof(TRecord), out known)) {
                known = new Dictionary<uint, Type>();
                subtypes.Add(typeof(TRecord), known);
            }
            known[id] = type;
        }

        /// <summary>
        /// Static, so it is shared by all instances, unlike the registration dictionaries.
        /// </summary>
        static ConcurrentDictionary<Type, FieldLayout> layoutCache = new ConcurrentDictionary<Type, FieldLayout>();

        internal class FieldLayout
        {
            public FieldInfo ValueField;
            /// <summary>
            /// ResolveMemberType uses a Type value here directly and resolves a uint value as a
            /// subtype id.
            /// </summary>
            public FieldInfo LengthField;
            /// <summary>
            /// Must hold a boxed uint, since it is unboxed with a uint cast; when it is null the
            /// array gets one element.
            /// </summary>
            public FieldInfo CountField;
            public Type ElementType;
            public int Size;
            public int Offset;
        }

        Dictionary<uint, Type> registeredTypes = new Dictionary<uint, Type>();
        Dictionary<Type, Dictionary<uint, Type>> subtypes = new Dictionary<Type, Dictionary<uint, Type>>();

        internal unsafe IBinaryRecord Deserialize(IBinaryRecord header, byte[] data) {
            // The lengths must match exactly, so truncated or padded buffers are rejected before
            // any marshaling.
            if (header.DataLength != (ulong) data.Length) throw new Exception("Bad data length");
            var type = registeredTypes[header.TypeId];
            var layout = ResolveLayout(type);
            IBinaryRecord record;
            fixed (byte* buffer = data)
            {
                uint saved = 0;
                uint* slot = null;
                // When the field can hold an object[], the four bytes at Offset are zeroed during
                // PtrToStructure, writing through the pinned pointer into data itself, so the
                // marshaler reads zero there.
                if (layout.ValueField != null && layout.ValueField.FieldType.IsAssignableFrom(typeof(object[])))
                {
                    slot = (uint*)((IntPtr) buffer + layout.Offset);
                    saved = *slot;
                    *slot = 0;
                }
                record = (IBinaryRecord) Marshal.PtrToStructure((IntPtr) buffer, type);
                // The bytes are restored because ReadTrailingField reads the same array next.
                if (slot != null)
                {
                    *slot = saved;
                }
            }
            if (layout.ValueField != null) {
                ReadTrailingField(record, layout, data);
            }
            return record;
        }

        unsafe void ReadTrailingField(IBinaryRecord record, FieldLayout layout, byte[] data) {
            if (layout.ValueField.FieldType.IsAssignableFrom(typeof(string)))
            {
                fixed (byte* buffer = data)
                {
                    // Text is read as a null-terminated byte string starting at the field's
                    // offset, ending at the first zero byte or at the end of the buffer.
                    int start = Math.Min(layout.Offset, data.Length);
                    // With Offset 8 and bytes 'a','b',0 at positions 8 to 10, end is 10 and the
                    // text is "ab". With Offset past the end, start is clamped to data.Length,
                    // IndexOf returns -1 and the text is empty.
                    int end = Array.IndexOf(data, (byte) 0, start);
                    if (end < 0) end = data.Length;
                    string text = new string((sbyte*) buffer + start, 0, end - start);
                    layout.ValueField.SetValue(record, text);
                }
            }
            else if (layout.ValueField.FieldType.IsArray)
            {
                uint count = 1;
                if (layout.CountField != null)
                {
                    // A count of 3 gives a three-slot object[] for FillArrayElements to fill.
                    count = (uint) layout.CountField.GetValue(record);
                }
                var items = new object[count];
                fixed (byte* buffer = data)
                {
                    FillArrayElements(record, items, layout, (IntPtr) buffer);
                }                
                layout.ValueField.SetValue(record, items);
            }
        }

        /// <summary>
        /// The LengthField value wins when it is a Type or a uint subtype id. Otherwise the first
        /// generic argument of ValueField's type is used, for example Foo for List&lt;Foo&gt;, and
        /// failing that the record's own type.
        /// </summary>
        Type ResolveMemberType(IBinaryRecord record, FieldLayout layout)
        {
            Type type;
            if (layout.LengthField != null) {
                var value = layout.LengthField.GetValue(record);
                if (value is Type) return (Type)value;
                if (value is uint) {
                    type = ResolveElementType(layout.ValueField.FieldType, (uint)value);
                    if (type == null)
                    {
                        throw new Exception("Invalid type value '"+value+"' supplied in BazTypeRef attribute field '"+layout.LengthField.Name+"'");
                    }
                    return type;
                }
            }
            type = layout.ValueField.FieldType.GetGenericArguments().FirstOrDefault();
            return type ?? record.GetType();
        }

        Dictionary<(uint, MemberKey), List<BoundExpression>> codecTables = new Dictionary<(uint, MemberKey), List<BoundExpression>>();
        Dictionary<(uint, MemberKey), Dictionary<uint, BoundExpression>> indexedCodecs = new Dictionary<(uint, MemberKey), Dictionary<uint, BoundExpression>>();

        private sealed partial class ElementBag
        {
            public List<BoundExpression> Codecs;
        }

        /// <summary>
        /// The buffer length comes from expression.Select(null) and is also returned through size.
        /// </summary>
        unsafe byte[] SerializeElements(BoundExpression expression, Array values, out uint size) {
            if (expression.ValueType != typeof(byte[])) throw new Exception("Must register type with array size");
            var total = expression.Select(null);
            size = (uint) total;
            var buffer = new byte[total];
            var offset = 0;
            fixed (byte* start = buffer) {
                foreach (var item in values) {
                    // Each item gets the space left after the earlier items, and the offset
                    // advances by that item's own GetSize, so items may differ in size.
                    WriteInto(item, start + offset, total - offset);
                    offset += GetSize(item, false);
                }
            }
            return buffer;
        }
        
        /// <summary>
        /// Uses fixed-width slots sized by the first value, so values must be non-empty. For
        /// example, three values of width 8 give a 24-byte buffer, with the third at offset 16.
        /// </summary>
        unsafe byte[] SerializeBatch(BoundExpression expression, object[] values, out uint count, out uint width) {
            count = (uint)values.Length;
            int itemSize = expression.Select(values[0]);
            width = (uint)itemSize;
            // Multiplying as ulong keeps the buffer size from overflowing int.
            var buffer = new byte[(ulong)width * (ulong)values.Length];
            fixed (byte* start = buffer)
                for (var index = 0; index < values.Length; index++)
                    expression.WriteTo(values[index], (IntPtr)(start + index * itemSize));
            return buffer;
        }

        /// <summary>
        /// Row r is written at r * rowSize with rowSize bytes available, where rowSize is measured
        /// from rows[0].
        /// </summary>
        unsafe byte[] SerializeBatch(List<BoundExpression> expressions, object[][] rows, out uint count, out uint width)
        {
            count = (uint) rows.Length;
            int rowSize = MeasureElements(expressions, rows[0]);
            width = (uint) rowSize;
            var buffer = new byte[(ulong) width * (ulong) rows.Length];
            fixed (byte* start = buffer)
                for (var row = 0; row < rows.Length; row++)
                    WriteInto(expressions, rows[row], start, row * rowSize, rowSize);
            return buffer;
        }

        /// <summary>
        /// The row width is the sum of MeasureSize over each value.
        /// </summary>
        int MeasureElements(List<BoundExpression> expressions, object[] values)
        {
            var total = 0;
            ElementBag bag = new ElementBag();
            bag.Codecs = expressions;
            foreach (var item in values)
                total += bag.MeasureSize(item, 0);
            return total;
        }

        unsafe byte[] SerializeItems(object[] items, out uint count, out uint width) {
            count = (uint) items.Length;
            // An empty array gives width 0 and an empty buffer without reading items[0].
            if (count == 0)
            {
                width = 0;
                return new byte[0];
            }
            // Four items of 12 bytes give a 48-byte buffer, with the second item at offset 12.
            int itemSize = GetSize(items[0], false);
            width = (uint) itemSize;
            var buffer = new byte[(ulong) width * (ulong) items.Length];
            fixed (byte* start = buffer)
                for (var index = 0; index < items.Length; index++)
                    WriteInto(items[index], start + index * itemSize, itemSize);
            return buffer;
        }
    }
}
