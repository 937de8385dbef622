/*
 * Maps a WaveformFileType to a new reader for that format; callers reach it through the shared
 * Instance, and CreateFileReaderArray calls Create once per slot.
 */
using System;

namespace Agilent.SignalStudio.Toolkit.Engine
{
   /// <summary>
   /// Creates waveform file readers by file type.
   /// </summary>
   public class WaveformFileReaderFactory
   {
      private static readonly WaveformFileReaderFactory _instance = new WaveformFileReaderFactory();

      /// <summary>
      /// The shared factory.
      /// </summary>
      public static WaveformFileReaderFactory Instance { get { return _instance; } }

      /// <summary>
      /// Returns count new readers of the given type.
      /// </summary>
      public WaveformFileReaderBase[] CreateFileReaderArray(WaveformFileType type, int count)
      {
         WaveformFileReaderBase[] readers = new WaveformFileReaderBase[count];
         // Each slot gets its own reader, so options and cached data set on one never reach
         // another. A count of 0 gives an empty array, and a negative count makes the array
         // allocation throw.
         for (int k = 0; k < count; k++)
            readers[k] = Create(type);
         return readers;
      }

      private static WaveformFileReaderBase Create(WaveformFileType type)
      {
         switch (type)
         {
            case WaveformFileType.ASCII: return new ASCIIFileWaveformReader();
            case WaveformFileType.Matlab5Binary: return new MatFile5WaveformReader();
            case WaveformFileType.AgilentSG14Bit: return new Agt14FileWaveformReader();
            case WaveformFileType.AgilentSG16Bit: return new Agt16FileWaveformReader();
            case WaveformFileType.AWG520Floating: return new TekArbFloatFileWaveformReader();
            case WaveformFileType.AWG520PatternFile: return new TekArbPatternFileWaveformReader();
            // Any value outside the six named members, such as a cast integer, ends up here.
            default: throw new ArgumentOutOfRangeException("type");
         }
      }
   }
}
