using System;
using System.Globalization;
using System.Linq;

namespace Agilent.SignalStudio.Toolkit.Engine
{
   /// <summary>
   /// Number format of ASCII waveform values.
   /// </summary>
   public enum ASCIIDataTypeEnum
   {
      /// <summary>Decimal integers.</summary>
      Decimal,
      /// <summary>4-digit hexadecimal 16-bit values.</summary>
      Hex
   }

   /// <summary>
   /// Byte order of hexadecimal ASCII values.
   /// </summary>
   public enum ASCIIHexEndianEnum
   {
      /// <summary>As written.</summary>
      Big,
      /// <summary>The two bytes are swapped.</summary>
      Little
   }

   /// <summary>
   /// Signed (-32767..32767) or unsigned (0..65535, offset 32768) ASCII values.
   /// </summary>
   public enum ASCIISignFlagEnum
   {
      /// <summary>Signed values.</summary>
      Signed,
      /// <summary>Unsigned values with offset 32768.</summary>
      Unsigned
   }

   /// <summary>
   /// Reads ASCII waveform files: "I Q" lines, or I and Q in two files, plus an optional marker file.
   /// </summary>
   public class ASCIIFileWaveformReader : WaveformFileReaderBase
   {
      #region Options

      private string _fileName, _qFileName, _mkrFileName;
      private bool _useQFile, _swapIQ, _useMarkers;
      private ASCIIDataTypeEnum _dataType;
      private ASCIIHexEndianEnum _hexEndian;
      private ASCIISignFlagEnum _signFlag;

      /// <summary>
      /// True when I is in FileName and Q in QFileName, one value a line.
      /// </summary>
      public bool UseQFile { get { return _useQFile; } set { SetOption(ref _useQFile, value); } }

      /// <summary>
      /// The Q data file used with UseQFile.
      /// </summary>
      public string QFileName { get { return _qFileName; } set { SetOption(ref _qFileName, value); } }

      /// <summary>
      /// Decimal or hexadecimal values.
      /// </summary>
      public ASCIIDataTypeEnum ASCIIDataType { get { return _dataType; } set { SetOption(ref _dataType, value); } }

      /// <summary>
      /// Byte order of hexadecimal values.
      /// </summary>
      public ASCIIHexEndianEnum ASCIIHexEndian { get { return _hexEndian; } set { SetOption(ref _hexEndian, value); } }

      /// <summary>
      /// Signed or unsigned (offset 32768) values.
      /// </summary>
      public ASCIISignFlagEnum ASCIISignFlag { get { return _signFlag; } set { SetOption(ref _signFlag, value); } }

      /// <summary>
      /// Swaps I and Q.
      /// </summary>
      public bool ASCIISwapIQ { get { return _swapIQ; } set { SetOption(ref _swapIQ, value); } }

      /// <summary>
      /// Reads markers from MkrFileName.
      /// </summary>
      public bool UseMarkers { get { return _useMarkers; } set { SetOption(ref _useMarkers, value); } }

      /// <summary>
      /// Marker file: rows of up to 4 values 0/1, one row a point.
      /// </summary>
      public string MkrFileName { get { return _mkrFileName; } set { SetOption(ref _mkrFileName, value); } }

      /// <summary>
      /// The data file (I file with UseQFile). Setting a non-empty name loads the data at once.
      /// Declared last so that XmlSerializer restores the other options before it.
      /// </summary>
      public string FileName
      {
         get { return _fileName; }
         set
         {
            SetOption(ref _fileName, value);
            if (!string.IsNullOrEmpty(value))
               EnsureLoaded();
         }
      }

      internal override string SourceFileName { get { return _fileName; } }

      #endregion

      #region Parsing

      /// <inheritdoc/>
      protected override int Load(out double[] i, out double[] q, out byte[] markers)
      {
         if (_useQFile)
         {
            i = ParseFile(_fileName, b => Lines(b).Select(Value).ToArray());
            q = ParseFile(_qFileName, b => Lines(b).Select(Value).ToArray());
         }
         else
         {
            double[][] rows = ParseFile(_fileName, b => Lines(b).Select(l =>
            {
               string[] t = Split(l);
               if (t.Length != 2)
                  throw new FormatException("expected 'I Q' in line '" + l + "'");
               return new[] { Value(t[0]), Value(t[1]) };
            }).ToArray());
            i = rows.Select(r => r[0]).ToArray();
            q = rows.Select(r => r[1]).ToArray();
         }
         if (_swapIQ)
         {
            double[] t = i;
            i = q;
            q = t;
         }
         markers = null;
         if (!_useMarkers || string.IsNullOrEmpty(_mkrFileName))
            return 0;
         int columns = 0;
         markers = ParseFile(_mkrFileName, b => Lines(b).Select(l =>
         {
            string[] t = Split(l);
            if (t.Length > 4 || (columns != 0 && t.Length != columns))
               throw new FormatException("bad marker row '" + l + "'");
            columns = t.Length;
            int m = 0;
            for (int k = 0; k < t.Length; k++)
               m |= int.Parse(t[k], CultureInfo.InvariantCulture) != 0 ? 1 << k : 0;
            return (byte)m;
         }).ToArray());
         return columns;
      }

      private static string[] Split(string line)
      {
         return line.Split(new[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries);
      }

      private double Value(string s)
      {
         double v;
         if (_dataType == ASCIIDataTypeEnum.Hex)
         {
            if (s.Length != 4)
               throw new FormatException("'" + s + "' is not 4 hex digits");
            int u = int.Parse(s, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture);
            if (_hexEndian == ASCIIHexEndianEnum.Little)
               u = (u >> 8) | ((u & 0xFF) << 8);
            v = _signFlag == ASCIISignFlagEnum.Signed ? (short)u : u - 32768;
         }
         else
            v = double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture) - (_signFlag == ASCIISignFlagEnum.Unsigned ? 32768 : 0);
         return v / 32767;
      }

      #endregion
   }
}
