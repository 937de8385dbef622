using System.IO;

namespace Agilent.SignalStudio.Toolkit.Engine
{
   /// <summary>
   /// Reads Agilent signal generator 14-bit I and Q files of signed 2-byte values (+-8191).
   /// </summary>
   public class Agt14FileWaveformReader : WaveformFileReaderBase
   {
      private string _iFileName, _qFileName;
      private bool _bigEndian;

      /// <summary>
      /// The I data file.
      /// </summary>
      public string IFileName { get { return _iFileName; } set { SetOption(ref _iFileName, value); } }

      /// <summary>
      /// The Q data file.
      /// </summary>
      public string QFileName { get { return _qFileName; } set { SetOption(ref _qFileName, value); } }

      /// <summary>
      /// True for big-endian files, false for little-endian.
      /// </summary>
      public bool BigEndian { get { return _bigEndian; } set { SetOption(ref _bigEndian, value); } }

      internal override string SourceFileName { get { return _iFileName; } }

      /// <inheritdoc/>
      protected override int Load(out double[] i, out double[] q, out byte[] markers)
      {
         i = ParseFile(_iFileName, Samples);
         q = ParseFile(_qFileName, Samples);
         markers = null;
         return 0;
      }

      private double[] Samples(byte[] b)
      {
         if (b.Length % 2 != 0)
            throw new InvalidDataException("odd byte count");
         return Read16(b, 0, 2, b.Length / 2, _bigEndian, 8191);
      }
   }
}
