namespace Agilent.SignalStudio.Toolkit
{
   using System;
   using System.Linq;
   using Agilent.SignalStudio.Toolkit.Engine;
   using System.Runtime.InteropServices;

   /// <summary>
   /// Represents an ASCIIFormat formatted waveform file
   /// </summary>
   [ClassInterface(ClassInterfaceType.None)]
   [Guid("86E011A5-FE34-4787-A2B1-B87B64FA5575")]
   public class ASCIIFormat : CCW.IASCIIFormat, IWaveformSource
   {
      /// <summary>
      /// Every property here forwards to this reader, so the file and format settings live in the
      /// reader, not in this wrapper.
      /// </summary>
      private ASCIIFileWaveformReader _asciiFormat;
      internal ASCIIFormat(ASCIIFileWaveformReader asciiFormat)
      {
         _asciiFormat = asciiFormat;
      }

      /// <summary>
      /// Number of points read-only
      /// </summary>
      public int NumberofPoints { get { return (int)_asciiFormat.Length; } }

      /// <summary>
      /// Number of markers read-only
      /// </summary>
      public int NumberofMarkers { get { return _asciiFormat.NumberOfMarkers; } }

      /// <summary>
      /// Specifies the file name of the data to be loaded.  Setting this property sets DataFileType to ASCII and results
      /// in the immediate loading of the waveform data.
      /// </summary>
      public string DataFileName
      {
         get
         {
            return _asciiFormat.FileName;
         }
         // Setting the file name loads the waveform data right away, so the format, Q-file and
         // marker settings must be set before this property.
         set
         {
            _asciiFormat.FileName = value;
         }
      }

      /// <summary>
      /// Setting this value to true indicates that the waveform data exists in two files, one for I and one for Q.
      /// </summary>
      public bool UseQFile
      {
         get
         {
            return _asciiFormat.UseQFile;
         }
         set
         {
            _asciiFormat.UseQFile = value;
         }
      }

      /// <summary>
      /// Specifies the I-Q file name for the ASCIIIQDataFile DataFileName.
      /// </summary>
      public string QFileName
      {
         get
         {
            return _asciiFormat.QFileName;
         }
         set
         {
            _asciiFormat.QFileName = value;
         }
      }

      /// <summary>
      /// Specifies the format of the ASCIIIQDataFile.
      /// </summary>
      public ASCIIDataFormat ASCIIDataFormat
      {
         get
         {
            // Unknown data types read back as Decimal.
            switch (_asciiFormat.ASCIIDataType)
            {
               case ASCIIDataTypeEnum.Decimal:
                  return Agilent.SignalStudio.Toolkit.ASCIIDataFormat.Dec;
               case ASCIIDataTypeEnum.Hex:
                  return Agilent.SignalStudio.Toolkit.ASCIIDataFormat.Hex;
               default:
                  return Agilent.SignalStudio.Toolkit.ASCIIDataFormat.Dec;
            }
         }
         // Only Dec and Hex are accepted; anything else throws.
         set
         {
            switch (value)
            {
               case Agilent.SignalStudio.Toolkit.ASCIIDataFormat.Dec:
                  _asciiFormat.ASCIIDataType = ASCIIDataTypeEnum.Decimal;
                  break;
               case Agilent.SignalStudio.Toolkit.ASCIIDataFormat.Hex:
                  _asciiFormat.ASCIIDataType = ASCIIDataTypeEnum.Hex;
                  break;
               default:
                  throw new InvalidEnumerationValueException("ASCIIDataFormat");
            }
         }
      }

      /// <summary>
      /// Specifies the endian of a ASCIIIQDataFile file which is formatted as hexidecimal.
      /// </summary>
      public ASCIIHexDataEndian ASCIIHexDataEndian
      {
         get
         {
            // Unknown endian values read back as Big.
            switch (_asciiFormat.ASCIIHexEndian)
            {
               case ASCIIHexEndianEnum.Big:
                  return Agilent.SignalStudio.Toolkit.ASCIIHexDataEndian.Big;
               case ASCIIHexEndianEnum.Little:
                  return Agilent.SignalStudio.Toolkit.ASCIIHexDataEndian.Little;
               default:
                  return Agilent.SignalStudio.Toolkit.ASCIIHexDataEndian.Big;
            }
         }
         // Endianness applies only to hex-formatted ASCII data.
         set
         {
            switch (value)
            {
               case Agilent.SignalStudio.Toolkit.ASCIIHexDataEndian.Big:
                  _asciiFormat.ASCIIHexEndian = ASCIIHexEndianEnum.Big;
                  break;
               case Agilent.SignalStudio.Toolkit.ASCIIHexDataEndian.Little:
                  _asciiFormat.ASCIIHexEndian = ASCIIHexEndianEnum.Little;
                  break;
               default:
                  throw new InvalidEnumerationValueException("ASCIIHexEndian");
            }
         }
      }

      /// <summary>
      /// Indicates if ASCIIIQDataFile is signed or unsigned.
      /// </summary>
      public ASCIIDataSignFlag ASCIIDataSignFlag
      {
         get
         {
            // Unknown sign flags read back as Signed.
            switch (_asciiFormat.ASCIISignFlag)
            {
               case ASCIISignFlagEnum.Signed:
                  return Agilent.SignalStudio.Toolkit.ASCIIDataSignFlag.Signed;
               case ASCIISignFlagEnum.Unsigned:
                  return Agilent.SignalStudio.Toolkit.ASCIIDataSignFlag.Unsigned;
               default:
                  return Agilent.SignalStudio.Toolkit.ASCIIDataSignFlag.Signed;
            }
         }
         set
         {
            switch (value)
            {
               case Agilent.SignalStudio.Toolkit.ASCIIDataSignFlag.Signed:
                  _asciiFormat.ASCIISignFlag = ASCIISignFlagEnum.Signed;
                  break;
               case Agilent.SignalStudio.Toolkit.ASCIIDataSignFlag.Unsigned:
                  _asciiFormat.ASCIISignFlag = ASCIISignFlagEnum.Unsigned;
                  break;
               default:
                  throw new InvalidEnumerationValueException("ASCIIDataSignFlag");
            }
         }
      }

      /// <summary>
      /// Setting this value to true indicates that waveform data should be swapped, i.e, I to Q and Q to I.
      /// </summary>
      public bool ASCIISwapIQ
      {
         get
         {
            return _asciiFormat.ASCIISwapIQ;
         }
         set
         {
            _asciiFormat.ASCIISwapIQ = value;
         }
      }

      /// <summary>
      /// Setting this value to true indicates that there is a single marker data file containing up to 4 marker waveforms. 
      /// For 4 markers each file row will contain 4 values - 1 (enabled) or 0 (disabled) for each marker channel.
      /// This only applies to ASCII IQ and TekArb file formats.
      /// </summary>
      public bool UseMarkers
      {
         // Each marker file row holds one 0 or 1 per marker channel, up to four channels, for
         // example "1 0 0 1".
         get
         {
            return _asciiFormat.UseMarkers;
         }
         set
         {
            _asciiFormat.UseMarkers = value;
         }
      }

      /// <summary>
      /// The file name of the marker data file containing up to 4 marker waveforms. 
      /// For 4 markers each file row will contain 4 values - 1 (enabled) or 0 (disabled) for each marker channel.
      /// This only applies to ASCII IQ and TekArb file formats.
      /// </summary>
      public string MarkerFileName
      {
         get
         {
            return _asciiFormat.MkrFileName;
         }
         set
         {
            _asciiFormat.MkrFileName = value;
         }
      }
   }

   /// <summary>
   /// Represents an AWG520Floating formatted waveform
   /// </summary>
   [ClassInterface(ClassInterfaceType.None)]
   [Guid("9D83D0BA-069C-4AB2-A445-15B862321013")]
   public class AWG520FloatingFormat : Agilent.SignalStudio.Toolkit.CCW.IAWG520FloatingFormat, IWaveformSource
   {
      private TekArbFloatFileWaveformReader _awgFloatFormat;
      internal AWG520FloatingFormat(TekArbFloatFileWaveformReader awgFloatFormat)
      {
         _awgFloatFormat = awgFloatFormat;
      }

      /// <summary>
      /// Number of points read-only
      /// </summary>
      public int NumberofPoints { get { return (int)_awgFloatFormat.Length; } }

      /// <summary>
      /// Number of markers read-only
      /// </summary>
      public int NumberofMarkers { get { return _awgFloatFormat.NumberOfMarkers; } }

      /// <summary>
      /// Specifies the I file name of the data to be loaded.
      /// </summary>
      public string IDataFileName
      {
         get
         {
            return _awgFloatFormat.IFileName;
         }
         set
         {
            _awgFloatFormat.IFileName = value;
         }
      }

      /// <summary>
      /// Specifies the Q file name of the data to be loaded.
      /// </summary>
      public string QDataFileName
      {
         get
         {
            return _awgFloatFormat.QFileName;
         }
         set
         {
            _awgFloatFormat.QFileName = value;
         }
      }



   }

   /// <summary>
   /// Represents an AWG520Pattern formatted waveform
   /// </summary>
   [ClassInterface(ClassInterfaceType.None)]
   [Guid("280FFCFE-36E6-4902-8F80-0DBD2509B376")]
   public class AWG520PatternFormat : Agilent.SignalStudio.Toolkit.CCW.IAWG520PatternFormat, IWaveformSource
   {
      private TekArbPatternFileWaveformReader _awgPatternFormat;
      internal AWG520PatternFormat(TekArbPatternFileWaveformReader awgPatternFormat)
      {
         _awgPatternFormat = awgPatternFormat;
      }

      /// <summary>
      /// Number of points read-only
      /// </summary>
      public int NumberofPoints { get { return (int)_awgPatternFormat.Length; } }

      /// <summary>
      /// Number of markers read-only
      /// </summary>
      public int NumberofMarkers { get { return _awgPatternFormat.NumberOfMarkers; } }

      /// <summary>
      /// Specifies the file name of the data to be loaded.
      /// </summary>
      public string IDataFileName
      {
         get
         {
            return _awgPatternFormat.IFileName;
         }
         set
         {
            _awgPatternFormat.IFileName = value;
         }
      }

      /// <summary>
      /// Specifies the file name of the data to be loaded.
      /// </summary>
      public string QDataFileName
      {
         get
         {
            return _awgPatternFormat.QFileName;
         }
         set
         {
            _awgPatternFormat.QFileName = value;
         }
      }



   }

   /// <summary>
   /// Represents a SignalStudio14Bit Format waveform file
   /// </summary>
   [ClassInterface(ClassInterfaceType.None)]
   [Guid("74217651-6438-4271-8231-B5EBDD646A15")]
   public class AgtSG14BitFormat : Agilent.SignalStudio.Toolkit.CCW.IAgtSG14BitFormat, IWaveformSource
   {
      private Agt14FileWaveformReader _agt14BitFormat;
      internal AgtSG14BitFormat(Agt14FileWaveformReader agt14BitFormat)
      {
         _agt14BitFormat = agt14BitFormat;
      }

      /// <summary>
      /// Number of points read-only
      /// </summary>
      public int NumberofPoints { get { return (int)_agt14BitFormat.Length; } }

      /// <summary>
      /// Number of markers read-only
      /// </summary>
      public int NumberofMarkers { get { return _agt14BitFormat.NumberOfMarkers; } }

      /// <summary>
      /// Specifies the I data file name of the data to be loaded (2 byte integer per point).
      /// </summary>
      public string IDataFileName
      {
         get
         {
            return _agt14BitFormat.IFileName;
         }
         set
         {
            _agt14BitFormat.IFileName = value;
         }
      }

      /// <summary>
      /// Specifies the Q data file name of the data to be loaded (2 byte integer per point).
      /// </summary>
      public string QDataFileName
      {
         get
         {
            return _agt14BitFormat.QFileName;
         }
         set
         {
            _agt14BitFormat.QFileName = value;
         }
      }

      /// <summary>
      /// Set this property to true if the waveform data values have been formatted as big endian, false for little endian.
      /// </summary>
      public bool BigEndian
      {
         get
         {
            return _agt14BitFormat.BigEndian;
         }
         set
         {
            _agt14BitFormat.BigEndian = value;
         }
      }

   }

   /// <summary>
   /// Represents a SignalStudio16Bit Format waveform file
   /// </summary>
   [ClassInterface(ClassInterfaceType.None)]
   [Guid("4B3CA186-285C-4A87-9B59-EF1EAB42F469")]
   public class AgtSG16BitFormat : Agilent.SignalStudio.Toolkit.CCW.IAgtSG16BitFormat, IWaveformSource
   {
      private Agt16FileWaveformReader _agt16BitFormat;
      internal AgtSG16BitFormat(Agt16FileWaveformReader agt16BitFormat)
      {
         _agt16BitFormat = agt16BitFormat;
      }

      /// <summary>
      /// Number of points read-only
      /// </summary>
      public int NumberofPoints { get { return (int)_agt16BitFormat.Length; } }

      /// <summary>
      /// Number of markers read-only
      /// </summary>
      public int NumberofMarkers { get { return _agt16BitFormat.NumberOfMarkers; } }

      /// <summary>
      /// Specifies the file name of the data to be loaded (4 byte integer per point).  This type of file has a simple format, 
      /// the first 4 bytes will contain the header, this consists of the digits 1 and 6 coded as ASCII characters followed
      /// by 2 bytes indicating how many markers are to be loaded from the marker file given by the property MarkerFileName.
      /// Following the header is the ordered data, every 4 bytes will consist of two 2 byte signed values each representing
      /// I and Q respectively. 
      /// </summary>
      public string DataFileName
      {
         get
         {
            return _agt16BitFormat.DataFileName;
         }
         set
         {
            _agt16BitFormat.DataFileName = value;
         }
      }

      /// <summary>
      /// Specifies the marker file name containing marker data.
      /// </summary>
      public string MarkerFileName
      {
         get
         {
            return _agt16BitFormat.MarkerFileName;
         }
         set
         {
            _agt16BitFormat.MarkerFileName = value;
         }
      }

      /// <summary>
      /// Indicates if markers are to be used to mark points in the IQ data. If false, uses exisint marker settings.
      /// </summary>
      public bool UseMarkers
      {
         get
         {
            return _agt16BitFormat.UseMarkers;
         }
         // When this is false, the existing marker settings are kept and the marker file is not
         // used.
         set
         {
            _agt16BitFormat.UseMarkers = value;
         }
      }

      /// <summary>
      /// Set this property to true if the waveform data values have been formatted as big endian, false for little endian.
      /// </summary>
      public bool BigEndian
      {
         get
         {
            return _agt16BitFormat.BigEndian;
         }
         set
         {
            _agt16BitFormat.BigEndian = value;
         }
      }
   }
}
