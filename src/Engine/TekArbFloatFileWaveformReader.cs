using System;
using System.Buffers.Binary;

namespace Agilent.SignalStudio.Toolkit.Engine
{
   /// <summary>
   /// Reads Tektronix AWG520 floating point ("MAGIC 1000") I and Q files: 5-byte records of a
   /// little-endian float and a marker byte.
   /// </summary>
   public class TekArbFloatFileWaveformReader : TekArbFileWaveformReader
   {
      /// <inheritdoc/>
      protected override string Magic { get { return "MAGIC 1000"; } }

      /// <inheritdoc/>
      protected override int RecordSize { get { return 5; } }

      /// <inheritdoc/>
      protected override (double Sample, int Marker) Decode(byte[] b, int p)
      {
         return (BinaryPrimitives.ReadSingleLittleEndian(b.AsSpan(p, 4)), b[p + 4]);
      }
   }
}
