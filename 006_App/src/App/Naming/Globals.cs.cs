/*
 * TileKey identifies a tile by row, column, layer and kind, and serves as a value key: two keys
 * match only when all four fields match, and GetHashCode mixes the same four fields. Equality and
 * Inequality both go through Equals(TileKey), so they always agree with it. The constructor and
 * both shared instances set Kind to Character.
 */
using SharpDX;
using System;
using System.Numerics;
using System.Runtime.CompilerServices;

namespace App.Naming
{
    internal struct TileKey : IEquatable<TileKey>
    {
        public static TileKey Blank
        {
            get
            {
                return TileKey.blankValue;
            }
        }

        public static TileKey Placeholder
        {
            get
            {
                return TileKey.placeholderValue;
            }
        }

        /// <summary>
        /// Chaining to this() zeroes every field before the properties are assigned, which a struct
        /// constructor needs before it can call its own property setters; Layer is then set to its
        /// default explicitly.
        /// </summary>
        public TileKey(GridIndex column, GridIndex row) : this()
        {
            this.Column = column;
            this.Row = row;
            this.Layer = default(TileLayer);
            this.Kind = TileKind.Character;
        }

        public GridIndex Row
        {
            get
            {
                return this.row;
            }
            set
            {
                this.row = value;
            }
        }

        public GridIndex Column
        {
            get
            {
                return this.column;
            }
            set
            {
                this.column = value;
            }
        }

        public TileLayer Layer
        {
            get
            {
                return this.layer;
            }
            set
            {
                this.layer = value;
            }
        }

        public TileKind Kind
        {
            get
            {
                return this.kind;
            }
            set
            {
                this.kind = value;
            }
        }

        /// <summary>
        /// Returns false for null or for any object that is not a boxed TileKey, otherwise compares
        /// all four fields.
        /// </summary>
        public bool Equals2(object obj)
        {
            return obj != null && obj is TileKey && this.Equals((TileKey)obj);
        }

        public bool Equals(TileKey other)
        {
            return this.Row == other.Row && this.Column == other.Column && this.Layer == other.Layer && this.Kind == other.Kind;
        }

        /// <summary>
        /// Each step multiplies by 397 and XORs in the next field, so swapping row and column
        /// changes the hash; with casts giving 1, 2, 0, 0 the steps run 399, 158403, 62885991, and
        /// larger products wrap in the default unchecked context.
        /// </summary>
        public override int GetHashCode()
        {
            return (((int)this.Row * 397 ^ (int)this.Column) * 397 ^ (int)this.Layer) * 397 ^ (int)this.Kind;
        }

        [SpecialName]
        public static bool Equality(TileKey left, TileKey right)
        {
            return left.Equals(right);
        }

        [SpecialName]
        public static bool Inequality(TileKey left, TileKey right)
        {
            return !left.Equals(right);
        }

        private GridIndex row;

        private GridIndex column;

        private TileLayer layer;

        private TileKind kind;

        /// <summary>
        /// Blank and Placeholder are built identically, with zero row, column and layer, so they
        /// compare equal and hash alike.
        /// </summary>
        private static readonly TileKey blankValue = new TileKey
        {
            Kind = TileKind.Character
        };

        private static readonly TileKey placeholderValue = new TileKey
        {
            Kind = TileKind.Character
        };
    }
}
