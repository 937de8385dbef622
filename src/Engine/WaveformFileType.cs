namespace Agilent.SignalStudio.Toolkit.Engine
{
   /// <summary>
   /// Waveform file types known to WaveformFileReaderFactory.
   /// </summary>
   public enum WaveformFileType
   {
      /// <summary>ASCII I/Q text file.</summary>
      ASCII,
      /// <summary>MATLAB level 5 MAT-file.</summary>
      Matlab5Binary,
      /// <summary>Agilent signal generator 14-bit I and Q files.</summary>
      AgilentSG14Bit,
      /// <summary>Agilent signal generator 16-bit I/Q file.</summary>
      AgilentSG16Bit,
      /// <summary>Tektronix AWG520 floating point (.wfm) files.</summary>
      AWG520Floating,
      /// <summary>Tektronix AWG520 pattern (.pat) files.</summary>
      AWG520PatternFile
   }
}
