using System;
using NAudio.Wave;

namespace App.Naming
{
    /// <summary>
    /// Audio Source class.
    /// </summary>
    internal class RecordingAudioSource : IDisposable, IWaveProvider
    {
        private WaveFileWriter _fileSink;
        private IWaveProvider _audioPart;

        /// <summary>
        /// Creates a source that records the main audio part to a file.
        /// </summary>
        /// <param name="audioPart">Main audio part.</param>
        /// <param name="path">File path.</param>
        public RecordingAudioSource(IWaveProvider audioPart, string path)
        {
            _audioPart = audioPart;
            // The file takes the wrapped part's format, matching what Info reports to readers.
            _fileSink = new WaveFileWriter(path, audioPart.WaveFormat);
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            // Only the bytes actually returned are written, so a short or zero-length read records
            // exactly what the caller receives and the file never gets stale buffer contents.
            int bytesRead = _audioPart.Read(buffer, offset, count);

            _fileSink.Write(buffer, offset, bytesRead);

            return bytesRead;
        }

        WaveFormat IWaveProvider.WaveFormat => _audioPart.WaveFormat;

        /// <summary>
        /// Dispose audio source.
        /// </summary>
        public void Dispose()
        {
            // Dispose stream.
            if (_fileSink != null)
            {
                // Only the file sink is released; the wrapped audio part stays owned by the
                // caller, and nulling makes repeated Dispose calls harmless.
                _fileSink.Dispose();
                _fileSink = null;
            }
        }
    }
}
