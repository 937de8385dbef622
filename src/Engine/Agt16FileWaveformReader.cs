using System.IO;
using System.Linq;

namespace Agilent.SignalStudio.Toolkit.Engine
{
   /// <summary>
   /// Reads Agilent signal generator 16-bit files: "16", a 2-byte marker count, then I,Q pairs
   /// of signed 16-bit values; markers come from a separate file, one byte a point.
   /// </summary>
   public class Agt16FileWaveformReader : WaveformFileReaderBase
   {
      private string _dataFileName, _markerFileName;
      private bool _useMarkers, _bigEndian;

      /// <summary>
      /// The I/Q data file.
      /// </summary>
      public string DataFileName { get { return _dataFileName; } set { SetOption(ref _dataFileName, value); } }

      /// <summary>
      /// The marker file, one byte a point.
      /// </summary>
      public string MarkerFileName { get { return _markerFileName; } set { SetOption(ref _markerFileName, value); } }

      /// <summary>
      /// Reads the header's number of markers from MarkerFileName.
      /// </summary>
      public bool UseMarkers { get { return _useMarkers; } set { SetOption(ref _useMarkers, value); } }

      /// <summary>
      /// True for big-endian files, false for little-endian.
      /// </summary>
      public bool BigEndian { get { return _bigEndian; } set { SetOption(ref _bigEndian, value); } }

      internal override string SourceFileName { get { return _dataFileName; } }

      /// <inheritdoc/>
      protected override int Load(out double[] i, out double[] q, out byte[] markers)
      {
         int count = 0;
         double[][] iq = ParseFile(_dataFileName, b =>
         {
            if (b.Length < 4 || b[0] != '1' || b[1] != '6')
               throw new InvalidDataException("header is not \"16\"");
            count = _bigEndian ? b[2] << 8 | b[3] : b[3] << 8 | b[2];
            if (count > 4 || (b.Length - 4) % 4 != 0)
               throw new InvalidDataException("bad marker count or data length");
            int n = (b.Length - 4) / 4;
            return new[] { Read16(b, 4, 4, n, _bigEndian, 32767), Read16(b, 6, 4, n, _bigEndian, 32767) };
         });
         i = iq[0];
         q = iq[1];
         markers = null;
         if (!_useMarkers || count == 0)
            return 0;
         markers = ParseFile(_markerFileName, b => b.Select(m => (byte)(m & ((1 << count) - 1))).ToArray());
         return count;
      }
   }
}
