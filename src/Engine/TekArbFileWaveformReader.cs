using System;
using System.IO;
using System.Linq;
using System.Text;

namespace Agilent.SignalStudio.Toolkit.Engine
{
   /// <summary>
   /// Base of the Tektronix AWG520 readers: an I file and a Q file of records in a "#" block;
   /// the I file's markers are markers 1-2, the Q file's markers 3-4.
   /// </summary>
   public abstract class TekArbFileWaveformReader : WaveformFileReaderBase
   {
      private string _iFileName, _qFileName;

      /// <summary>
      /// The I data file.
      /// </summary>
      public string IFileName { get { return _iFileName; } set { SetOption(ref _iFileName, value); } }

      /// <summary>
      /// The Q data file.
      /// </summary>
      public string QFileName { get { return _qFileName; } set { SetOption(ref _qFileName, value); } }

      internal override string SourceFileName { get { return _iFileName; } }

      /// <summary>
      /// The header line of the format, such as "MAGIC 1000".
      /// </summary>
      protected abstract string Magic { get; }

      /// <summary>
      /// Bytes a record.
      /// </summary>
      protected abstract int RecordSize { get; }

      /// <summary>
      /// A record's sample and its 2 marker bits.
      /// </summary>
      protected abstract (double Sample, int Marker) Decode(byte[] b, int p);

      /// <summary>
      /// Loads the I/Q file pair: a "MAGIC nnnn" line, then a "#&lt;n&gt;&lt;len&gt;" block of records.
      /// </summary>
      protected override int Load(out double[] i, out double[] q, out byte[] markers)
      {
         (double Sample, int Marker)[] iRec = ParseFile(_iFileName, Records);
         (double Sample, int Marker)[] qRec = ParseFile(_qFileName, Records);
         if (iRec.Length != qRec.Length)
            throw new InvalidDataException(string.Format("Waveform files '{0}' and '{1}' differ in length.", _iFileName, _qFileName));
         i = iRec.Select(r => r.Sample).ToArray();
         q = qRec.Select(r => r.Sample).ToArray();
         markers = iRec.Zip(qRec, (a, b) => (byte)((a.Marker & 3) | ((b.Marker & 3) << 2))).ToArray();
         return 4;
      }

      private (double Sample, int Marker)[] Records(byte[] b)
      {
         int p = Magic.Length;
         if (b.Length < p || Encoding.ASCII.GetString(b, 0, p) != Magic)
            throw new InvalidDataException("header is not '" + Magic + "'");
         if (b[p] == '\r')
            p++;
         if (b[p] != '\n' || b[p + 1] != '#' || b[p + 2] < '1' || b[p + 2] > '9')
            throw new InvalidDataException("missing '#' block");
         int digits = b[p + 2] - '0';
         int len = int.Parse(Encoding.ASCII.GetString(b, p + 3, digits));
         p += 3 + digits;
         if (len % RecordSize != 0 || p + len > b.Length)
            throw new InvalidDataException("bad block length " + len);
         return Enumerable.Range(0, len / RecordSize).Select(k => Decode(b, p + k * RecordSize)).ToArray();
      }
   }
}
