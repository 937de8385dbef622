using System;
using System.IO;
using System.Linq;
using System.Text;

namespace Agilent.SignalStudio.Toolkit.Engine
{
   /// <summary>
   /// Base of the waveform file readers. The data is parsed lazily on first use (Length,
   /// NumberOfMarkers, I, Q, Markers) and cached; changing any option drops the cache.
   /// </summary>
   public abstract class WaveformFileReaderBase
   {
      #region Cache

      private bool _loaded;
      private double[] _i, _q;
      private byte[] _markers;
      private int _numberOfMarkers;

      /// <summary>
      /// Number of waveform points; 0 while no data file name is set.
      /// </summary>
      public long Length { get { EnsureLoaded(); return _i.Length; } }

      /// <summary>
      /// Number of markers in use; 0 while no data file name is set or markers are off.
      /// </summary>
      public int NumberOfMarkers { get { EnsureLoaded(); return _numberOfMarkers; } }

      /// <summary>
      /// The data file that names the waveform; null or "" when none is set.
      /// </summary>
      internal abstract string SourceFileName { get; }

      /// <summary>
      /// I samples, full scale +-1.
      /// </summary>
      internal double[] I { get { EnsureLoaded(); return _i; } }

      /// <summary>
      /// Q samples, full scale +-1.
      /// </summary>
      internal double[] Q { get { EnsureLoaded(); return _q; } }

      /// <summary>
      /// One byte a point (bit k = marker k+1), or null when NumberOfMarkers is 0.
      /// </summary>
      internal byte[] Markers { get { EnsureLoaded(); return _markers; } }

      /// <summary>
      /// Parses the data files. Called only when SourceFileName is set.
      /// </summary>
      /// <returns>The number of markers (markers may be null when 0).</returns>
      protected abstract int Load(out double[] i, out double[] q, out byte[] markers);

      /// <summary>
      /// Drops the cached data, so the next access parses again.
      /// </summary>
      protected void Invalidate()
      {
         _loaded = false;
      }

      /// <summary>
      /// Stores an option value and drops the cache.
      /// </summary>
      protected void SetOption<T>(ref T field, T value)
      {
         field = value;
         Invalidate();
      }

      /// <summary>
      /// Parses the data unless it is cached.
      /// </summary>
      protected void EnsureLoaded()
      {
         if (_loaded)
            return;
         double[] i = new double[0], q = i;
         byte[] markers = null;
         int count = string.IsNullOrEmpty(SourceFileName) ? 0 : Load(out i, out q, out markers);
         if (count == 0)
            markers = null;
         if (q.Length != i.Length || (markers != null && markers.Length != i.Length))
            throw new InvalidDataException(string.Format("Waveform data of '{0}' is inconsistent: {1} I, {2} Q and {3} marker points.",
               SourceFileName, i.Length, q.Length, markers == null ? 0 : markers.Length));
         _i = i;
         _q = q;
         _markers = markers;
         _numberOfMarkers = count;
         _loaded = true;
      }

      #endregion

      #region Helpers

      /// <summary>
      /// Reads a file and parses it; a missing file throws FileNotFoundException and any parse
      /// error InvalidDataException, both naming the file.
      /// </summary>
      protected static T ParseFile<T>(string path, Func<byte[], T> parse)
      {
         if (string.IsNullOrEmpty(path) || !File.Exists(path))
            throw new FileNotFoundException(string.Format("Waveform file '{0}' not found.", path), path);
         byte[] data = File.ReadAllBytes(path);
         try
         {
            return parse(data);
         }
         catch (Exception e)
         {
            throw new InvalidDataException(string.Format("Malformed waveform file '{0}': {1}", path, e.Message), e);
         }
      }

      /// <summary>
      /// The non-blank, trimmed lines of a text file.
      /// </summary>
      protected static string[] Lines(byte[] data)
      {
         return Encoding.UTF8.GetString(data).Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0).ToArray();
      }

      /// <summary>
      /// Reads count signed 16-bit values, stride bytes apart from offset, divided by fullScale.
      /// </summary>
      protected static double[] Read16(byte[] b, int offset, int stride, int count, bool bigEndian, double fullScale)
      {
         double[] r = new double[count];
         for (int k = 0, p = offset; k < count; k++, p += stride)
            r[k] = (short)(bigEndian ? b[p] << 8 | b[p + 1] : b[p + 1] << 8 | b[p]) / fullScale;
         return r;
      }

      #endregion
   }
}
