/*
 * Holds small numeric helpers: mass and speed values kept in one base unit, a keyed table that
 * blends between neighbouring rows, a fixed-size moving average, a rolling ruler-digit renderer, a
 * seeded 2D noise field, and base conversions between binary, octal, decimal and hex. Mass and
 * Speed store only kilograms or meters per second and convert on each property read or write. A
 * child RulerTick reads its parent's _percent from the parent's latest DrawValue, so in each frame
 * the parent must be drawn before its children. The base converters chain through NumberBases
 * after parsing with Convert.ToInt64.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using System.Numerics;
using System.Windows.Forms;

namespace App.Naming
{
    internal struct Mass
    {
        /// <summary>
        /// Sole stored state; Pounds reads and writes through it, so FromPounds(2.20462262) yields
        /// exactly 1 kg.
        /// </summary>
        double _kilograms;
        public double Kilograms { get { return _kilograms; } set { _kilograms = value; } } // kg
        public double Pounds { get { return _kilograms * 2.20462262; } set { _kilograms = value / 2.20462262; } } // lb
        public static Mass FromKilograms(double value) { return new Mass { Kilograms = value }; } // kg
        public static Mass FromPounds(double value) { return new Mass { Pounds = value }; } // lb
        /// <summary>
        /// Add and Subtract work in kilograms, so operands built from different units combine
        /// correctly.
        /// </summary>
        public static Mass Add(Mass left, Mass right) { return FromKilograms(left.Kilograms + right.Kilograms); }
        public static Mass Subtract(Mass left, Mass right) { return FromKilograms(left.Kilograms - right.Kilograms); }
    }

    internal struct Speed
    {
        double _metersPerSecond;
        public double MetersPerSecond { get { return _metersPerSecond; } set { _metersPerSecond = value; } } // meters per second
        /// <summary>
        /// 1 knot is 0.514444 m/s, so FromKnots(10) stores 5.14444 m/s.
        /// </summary>
        public double Knots { get { return MetersPerSecond / 0.514444; } set { MetersPerSecond = value * 0.514444; } } // nautical miles per hour
        public static Speed FromMetersPerSecond(double value) { return new Speed { MetersPerSecond = value }; } // meters per second
        public static Speed FromKnots(double value) { return new Speed { Knots = value }; } // nautical miles per hour
        public static Speed Add(Speed left, Speed right) { return FromMetersPerSecond(left.MetersPerSecond + right.MetersPerSecond); }
        public static Speed Subtract(Speed left, Speed right) { return FromMetersPerSecond(left.MetersPerSecond - right.MetersPerSecond); }
    }
    
    internal class InterpolationTable
    {
        readonly Dictionary<double, double[]> _table;
        readonly double[] _keys;
        public InterpolationTable(Dictionary<double, double[]> table) // Ctor
        {
            _table = table;
            // Keys are sorted once here, so Interpolate can scan in ascending order; later changes
            // to the dictionary's key set are not picked up.
            _keys = table.Keys.OrderBy(key => key).ToArray();
        }

        /// <summary>
        /// Finds the first key above the given key and blends the rows on either side linearly,
        /// e.g. keys 10 and 20 with key 15 give t = 0.5 and an equal mix; keys below the first key
        /// use the first row only.
        /// </summary>
        public double Interpolate(double key, double value)
        {
            for (int index = 0; index < _keys.Length; index++)
            {
                if (key < _keys[index])
                {
                    if (index == 0)
                    return ShutdownHandler.Evaluate(value, _table[_keys[index]]);
                    double span = _keys[index] - _keys[index - 1];
                    double t = (key - _keys[index - 1]) / span;
                    if (t <= 0d)
                    return ShutdownHandler.Evaluate(value, _table[_keys[index - 1]]);
                    if (t >= 1d)
                    return ShutdownHandler.Evaluate(value, _table[_keys[index]]);
                    return (1d - t) * ShutdownHandler.Evaluate(value, _table[_keys[index - 1]]) + t * ShutdownHandler.Evaluate(value, _table[_keys[index]]);
                }
            }

            // Keys at or above the largest key use the last row; an empty table throws
            // InvalidOperationException here.
            return ShutdownHandler.Evaluate(value, _table[_keys.Last()]);
        }
    }
    
    internal class MovingAverage
    {
        /// <summary>
        /// Ring buffer of _size slots that start at zero; Average covers every slot, so until _size
        /// samples arrive the unfilled zeros are part of the mean.
        /// </summary>
        readonly double[] _samples;

        readonly int _size;
        int _index;

        public double Average { get { return _samples.Average(); } }
        
        public MovingAverage(int size) // Ctor
        {
            _size = size;
            _samples = new double[_size];
        }

        public void AddSample(double sample)
        {
            _samples[_index] = sample;
            _index++;
            // Wraps the write position so each new sample overwrites the oldest once the buffer is
            // full.
            if (_index >= _size) _index = 0;
        }
    }

    internal class RulerTick
    {
        public enum LabelStyle { ZERO, HASH, NONE }
        
        readonly Font2 _font;
        readonly int _divisor;
        readonly int _labelStep;
        readonly int _step;
        readonly RulerTick.LabelStyle _labelStyle;
        
        readonly float _left;
        readonly float _top;
        readonly float _width;
        readonly float _height;
        
        public float LineHeight;
        double _percent;
        
        RulerTick _parent;
        float _offset;

        Brush2 _hatchBrush;
        public TextFormat TextStyle = TextFormat.Default;
        public float LabelOffset;

        public RulerTick(Font2 font, RulerTick parent, int divisor, int labelStep, int step, RulerTick.LabelStyle style, float left, float top, float width, float height, System.Drawing.Color hatchColor) // Ctor
        {
            _font = font;
            _left = left;
            _top = top;
            _height = height;
            _width = width;
            _divisor = divisor;
            _labelStep = labelStep;
            // Row pitch of the rolling labels; a child tick uses a larger 2.2/3 ratio, set at the
            // end of the constructor.
            LineHeight = height / 2.5f;
            _step = step;
            _parent = parent;
            _labelStyle = style;
            // Starts the label baseline so the font is vertically centred in the band, less half a
            // pixel; Shift adjusts it afterwards.
            _offset = top + height / 2f - font.Height / 2f - 0.5f;
            _hatchBrush = new HatchBrushSpec(HatchPattern.DarkDownwardDiagonal, hatchColor);
            if (parent != null) LineHeight = height * 2.2f / 3f;
        }

        public void Shift(float amount) // Nudge
        {
            _offset += amount;
        }
        
        public void DrawValue(ICanvas canvas, double value) // Draw
        {
            bool negative = value < 0d;
            value = Math.Abs(value);

            RenderScope scope = canvas.Save();

            GraphicsExtensions.SetClip(canvas, new System.Drawing.RectangleF(_left, _top, _width, _height));
            
            // Extracts this tick's digit as a fraction in step units, e.g. value 47.3, divisor 1,
            // step 1 gives 7.3, so _percent becomes 73.
            double digit = value / _divisor % 10 / _step;

            // Integer division, so a step of 3 gives 3 steps rather than 3.33.
            double steps = 10 / _step;
            _percent = 100 * digit / steps;

            float shift;
            int label;
            if (_parent != null)
            {
                // A child rolls only while its parent is in its last step before wrapping; with a
                // parent step of 1 that means parent _percent above 90, and the child shift grows
                // from 0 to one LineHeight across that range.
                int threshold = 100 - 10 * _parent._step;
                if (_parent._percent > threshold)
                {
                    if (_percent >= 90) _percent = _parent._percent;
                    shift = (float)(LineHeight * (_parent._percent - threshold) / (10 * _parent._step));
                }
                else
                {
                    shift = 0f;
                    _percent = 0;
                }
            }
            else
            {
                // Top-level ticks scroll smoothly by the fractional part, e.g. 7.3 shifts 0.3 of a
                // row.
                shift = (float)(digit % 1d) * LineHeight;
            }
            label = (int)(digit % 10d) * _step;
            if (_labelStyle == RulerTick.LabelStyle.HASH & negative) label--;

            // Drawing starts two rows above the centred baseline with the label two steps higher,
            // e.g. label 7 starts at 9, then counts down 9, 8, 7 down the band.
            float position = _offset - LineHeight * 2 + shift;
            int current = (label + _step * 2) % 10;
            while (position < _top + _height)
            {
                // In HASH style a negative value, or the row right after the countdown wraps below
                // zero, prints "M" instead of a digit.
                if (negative && _labelStyle == RulerTick.LabelStyle.HASH)
                {
                    GraphicsExtensions.DrawText(canvas, "M", _font, TextFormat.Default, _left - 0.5f, position, false);
                }
                else if (current == 0 && _labelStyle == RulerTick.LabelStyle.HASH)
                {
                    canvas.FillRectangle(_hatchBrush, _left + 0.5f, position + 0.5f + LabelOffset, _font.Height, _font.Height - 0.5f);
                }
                else if (current != 0 || _labelStyle != RulerTick.LabelStyle.NONE)
                {
                    // Labels of 10 or more use two digits, e.g. current 5 with labelStep 10 gives
                    // "50" and 0 gives "00".
                    string text = string.Format(_labelStep >= 10 ? "{0:00}" : "{0:0}", current * _labelStep);
                    GraphicsExtensions.DrawText(canvas, text, _font, TextStyle, _left, position, false);
                }
                current -= _step;
                negative = current < 0;
                if (current < 0) current += 10;
                else if (current >= 10) current = 0;
                position += LineHeight;
            }
            canvas.Restore(scope);
        }
    }
    
    internal class NoiseField
    {        
        System.Random _random;
        float[,] _grid;
        double _maxDistance;

        public int Width;
        public int Height;
        
        public NoiseField(int width, int height, int seed) // Ctor
        {
            Width = width;
            Height = height;
            // Half the field diagonal, the distance from the centre to a corner, used to normalise
            // the falloff to 0 through 1.
            _maxDistance = Math.Sqrt(0.25 * width * width + 0.25 * height * height);
            _random = new System.Random(seed);
            InitializeGrid();
        }

        public float OctaveNoise(float x, float y, float scale, float frequency, float amplitude, float persistence, int octaves)
        {
            float noise = 0;
            for (int octave = 0; octave < octaves; octave++)
            {
                // Each octave doubles the frequency and scales the amplitude by persistence, so
                // with persistence 0.5 the weights run 1, 0.5, 0.25.
                noise += Sample(x * frequency, y * frequency) * amplitude;
                frequency *= 2;
                amplitude *= persistence;
            }

            float dx = x - Width / 2f, dy = y - Height / 2f;
            float distance = (float)(Math.Sqrt(dx * dx + dy * dy) / _maxDistance);
            // Radial falloff: the centre is unchanged while corners lose 2.5 before clamping to
            // the range -1 to 1 and scaling.
            noise -= 2.5f * distance;
            if (noise < -1f) noise = -1f;
            else if (noise > 1f) noise = 1f;
            return noise * scale;
        }
        
        /// <summary>
        /// Blends the truncated cell with the cell one to its left and above, wrapping at the
        /// edges; for x = 3.25, x0 = 3 gets weight 0.25 and x1 = 2 gets 0.75.
        /// </summary>
        float Sample(float x, float y)
        {
            float fx = x - (int)x;
            float fy = y - (int)y;
            int x0 = ((int)x + Width) % Width;
            int y0 = ((int)y + Height) % Height;
            int x1 = ((int)x + Width - 1) % Width;
            int y1 = ((int)y + Height - 1) % Height;
            return 0 + fx * fy * _grid[x0, y0] + fx * (1 - fy) * _grid[x0, y1] + (1 - fx) * fy * _grid[x1, y0] + (1 - fx) * (1 - fy) * _grid[x1, y1];
        }

        void InitializeGrid() // Init vectors
        {
            _grid = new float[Width, Height];
            for (int column = 0; column < Width; column++)
                for (int row = 0; row < Height; row++)
                    _grid[column, row] = ((float)_random.NextDouble() - 0.5f) * 2;
        }
    }

    internal static class NumberBases
    {
        public static string ToBinaryString(long value)
        {
            return Convert.ToString(Convert.ToString(Convert.ToInt64(value), 2));
        }

        public static long ToOctal(long value)
        {
            // Returns the octal digits read as a decimal number, e.g. 8 becomes "10" and then the
            // long 10.
            return Convert.ToInt64(Convert.ToString(Convert.ToInt64(value), 8)); // 8: octal
        }

        public static string ToHexString(long value)
        {
            // Uppercase digits; negative values give the 64-bit two's complement form, e.g. -1
            // becomes sixteen F characters.
            return value.ToString("X"); // Without "0x"
        }
    }

    internal static class OctalConverter // Octal to Base 2
    {
        public static string OctalToBinary(string value) { return NumberBases.ToBinaryString(OctalToDecimal(value)); }

        /// <summary>
        /// Parses base 8, e.g. "17" gives 15; digits outside 0 to 7 make Convert throw
        /// FormatException.
        /// </summary>
        public static long OctalToDecimal(string value) { return Convert.ToInt64(Convert.ToString(Convert.ToInt64(value, 8), 10)); }
        
        public static string OctalToHex(string value) { return NumberBases.ToHexString(OctalToDecimal(value)); }
    }

    internal static class BinaryConverter // Base 2 to hex
    {
        public static long BinaryToDecimal(string value)
        {
            return Convert.ToInt64(value, 2); // 2: Base 2
        }

        /// <summary>
        /// For example "1000" parses to 8 and is returned as the octal-looking long 10.
        /// </summary>
        public static long BinaryToOctal(string value)
        {
            return NumberBases.ToOctal(BinaryToDecimal(value));
        }
        
        public static string BinaryToHex(string value)
        {
            return NumberBases.ToHexString(BinaryToDecimal(value));
        }
    }
}
