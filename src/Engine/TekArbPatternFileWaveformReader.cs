using System;
using System.Buffers.Binary;

namespace Agilent.SignalStudio.Toolkit.Engine
{
   /// <summary>
   /// Reads Tektronix AWG520 pattern ("MAGIC 2000") I and Q files: 2-byte little-endian records
   /// of 10-bit offset binary data with markers in bits 13-14.
   /// </summary>
   public class TekArbPatternFileWaveformReader : TekArbFileWaveformReader
   {
      /// <inheritdoc/>
      protected override string Magic { get { return "MAGIC 2000"; } }

      /// <inheritdoc/>
      protected override int RecordSize { get { return 2; } }

      /// <inheritdoc/>
      protected override (double Sample, int Marker) Decode(byte[] b, int p)
      {
         int v = BinaryPrimitives.ReadUInt16LittleEndian(b.AsSpan(p, 2));
         return (((v & 0x3FF) - 511.5) / 511.5, v >> 13);
      }
   }
}
