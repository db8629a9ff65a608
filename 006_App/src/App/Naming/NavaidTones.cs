using System;
using System.Collections.Generic;
using NAudio.Wave;

namespace App.Naming
{
    internal partial class AudioPlayerBase
    {
        /// <summary>The seat row this player plays on: its grid volume and the server's master volume scale the player.</summary>
        protected CaptainIntercomRow ScaleSettings => owner;
    }

    /// <summary>
    /// Plays a navaid's tone pattern: on/off durations in milliseconds (tone first), repeated, at the given tone
    /// frequency, started at the point the pattern has reached since the server's clock sync.
    /// </summary>
    internal class DataStreamPlayer : DirectSoundOutWaveStreamAdapter
    {
        private const int SampleRate = 44100;

        public DataStreamPlayer(ChannelConfig config) : base(config)
        {
        }

        public void Start(int[] pattern, int frequency, long elapsedTicks)
        {
            var samples = new List<int>();
            for (int i = 0; i < pattern.Length; i++)
            {
                int count = pattern[i] * SampleRate / 1000;
                for (int n = 0; n < count; n++)
                {
                    samples.Add(i % 2 == 0 ? (int)(Math.Sin(2 * Math.PI * frequency * n / SampleRate) * short.MaxValue / 2) : 0);
                }
            }

            var buffer = samples.ToArray();
            if (buffer.Length > 0)
            {
                int start = (int)(elapsedTicks / TimeSpan.TicksPerMillisecond * SampleRate / 1000 % buffer.Length);
                buffer = Rotate(buffer, start);
            }

            LoadSample(buffer, 16, SampleRate);
        }

        private static int[] Rotate(int[] buffer, int start)
        {
            var rotated = new int[buffer.Length];
            Array.Copy(buffer, start, rotated, 0, buffer.Length - start);
            Array.Copy(buffer, 0, rotated, buffer.Length - start, start);
            return rotated;
        }
    }

    /// <summary>Mono PCM samples played round and round; silence until samples are set.</summary>
    internal class SampleBufferSource : IWaveProvider
    {
        private byte[] data = Array.Empty<byte>();

        private int position;

        public WaveFormat WaveFormat { get; private set; } = new WaveFormat(44100, 16, 1);

        public void SetSampleData(int[] samples, int bitsPerSample, long sampleRate)
        {
            var bytes = new byte[samples.Length * 2];
            for (int i = 0; i < samples.Length; i++)
            {
                bytes[i * 2] = (byte)samples[i];
                bytes[i * 2 + 1] = (byte)(samples[i] >> 8);
            }

            WaveFormat = new WaveFormat((int)sampleRate, bitsPerSample, 1);
            data = bytes;
            position = 0;
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            if (data.Length == 0)
            {
                Array.Clear(buffer, offset, count);
                return count;
            }

            for (int i = 0; i < count; i++)
            {
                buffer[offset + i] = data[position];
                position = (position + 1) % data.Length;
            }

            return count;
        }
    }

    /// <summary>International Morse code: true is a dot, false a dash.</summary>
    internal static class MorseTable
    {
        private static readonly Dictionary<char, string> codes = new Dictionary<char, string>
        {
            ['A'] = ".-", ['B'] = "-...", ['C'] = "-.-.", ['D'] = "-..", ['E'] = ".", ['F'] = "..-.", ['G'] = "--.",
            ['H'] = "....", ['I'] = "..", ['J'] = ".---", ['K'] = "-.-", ['L'] = ".-..", ['M'] = "--", ['N'] = "-.",
            ['O'] = "---", ['P'] = ".--.", ['Q'] = "--.-", ['R'] = ".-.", ['S'] = "...", ['T'] = "-", ['U'] = "..-",
            ['V'] = "...-", ['W'] = ".--", ['X'] = "-..-", ['Y'] = "-.--", ['Z'] = "--..",
            ['0'] = "-----", ['1'] = ".----", ['2'] = "..---", ['3'] = "...--", ['4'] = "....-",
            ['5'] = ".....", ['6'] = "-....", ['7'] = "--...", ['8'] = "---..", ['9'] = "----."
        };

        public static bool[] GetCode(char character)
        {
            if (!codes.TryGetValue(char.ToUpperInvariant(character), out var code)) return null;
            var result = new bool[code.Length];
            for (int i = 0; i < code.Length; i++) result[i] = code[i] == '.';
            return result;
        }
    }
}
