using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Agilent.SignalStudio.Toolkit.Engine
{
   /// <summary>
   /// Reads I, Q and marker variables from a MATLAB level 5 MAT-file. Real numeric arrays are used
   /// as they are; the marker variable is an N x k matrix of 0/1 (k markers).
   /// </summary>
   public class MatFile5WaveformReader : WaveformFileReaderBase
   {
      #region Options

      private string _fileName, _iVarName, _qVarName, _mkrVarName;
      private bool _useMarker;
      private Dictionary<string, double[]> _vars;

      /// <summary>
      /// The MAT-file. It is read by Reload, or when the data is first used; until then the
      /// data last loaded stays.
      /// </summary>
      public string FileName { get { return _fileName; } set { _fileName = value; } }

      /// <summary>
      /// Name of the I variable.
      /// </summary>
      public string IVarName { get { return _iVarName; } set { SetOption(ref _iVarName, value); } }

      /// <summary>
      /// Name of the Q variable.
      /// </summary>
      public string QVarName { get { return _qVarName; } set { SetOption(ref _qVarName, value); } }

      /// <summary>
      /// Name of the marker variable (N x k matrix of 0/1).
      /// </summary>
      public string MkrVarName { get { return _mkrVarName; } set { SetOption(ref _mkrVarName, value); } }

      /// <summary>
      /// Reads markers from MkrVarName.
      /// </summary>
      public bool UseMarker { get { return _useMarker; } set { SetOption(ref _useMarker, value); } }

      internal override string SourceFileName { get { return _fileName; } }

      /// <summary>
      /// Parses FileName at once (the variables are picked when the data is used).
      /// </summary>
      public void Reload()
      {
         _vars = ParseFile(_fileName, Parse);
         Invalidate();
      }

      #endregion

      #region Variables

      /// <inheritdoc/>
      protected override int Load(out double[] i, out double[] q, out byte[] markers)
      {
         if (_vars == null)
            _vars = ParseFile(_fileName, Parse);
         i = Variable(_iVarName);
         q = Variable(_qVarName);
         markers = null;
         if (!_useMarker)
            return 0;
         double[] m = Variable(_mkrVarName);
         int n = i.Length;
         if (n == 0 || m.Length % n != 0)
            throw new InvalidDataException(string.Format("Marker variable '{0}' in '{1}' is not a {2} x k matrix.", _mkrVarName, _fileName, n));
         markers = new byte[n];
         for (int k = 0; k < m.Length; k++)
            markers[k % n] |= (byte)(m[k] != 0 ? 1 << (k / n) : 0);
         return m.Length / n;
      }

      private double[] Variable(string name)
      {
         double[] v;
         if (name == null || !_vars.TryGetValue(name, out v))
            throw new InvalidDataException(string.Format("Variable '{0}' not found in '{1}'.", name, _fileName));
         return v;
      }

      #endregion

      #region Parsing

      private static Dictionary<string, double[]> Parse(byte[] b)
      {
         if (b.Length < 128)
            throw new InvalidDataException("no 128-byte header");
         string endian = Encoding.ASCII.GetString(b, 126, 2);
         if (endian != "IM" && endian != "MI")
            throw new InvalidDataException("bad endian indicator");
         Dictionary<string, double[]> vars = new Dictionary<string, double[]>();
         ReadElements(b, 128, b.Length, endian == "MI", vars);
         return vars;
      }

      private static void ReadElements(byte[] b, int p, int end, bool be, Dictionary<string, double[]> vars)
      {
         while (p + 8 <= end)
         {
            int type, n, d = Tag(b, ref p, be, out type, out n);
            if (type == 14)
               ReadMatrix(b, d, be, vars);
            else if (type == 15)
            {
               using (ZLibStream z = new ZLibStream(new MemoryStream(b, d, n), CompressionMode.Decompress))
               using (MemoryStream o = new MemoryStream())
               {
                  z.CopyTo(o);
                  byte[] u = o.ToArray();
                  ReadElements(u, 0, u.Length, be, vars);
               }
            }
         }
      }

      /// <summary>
      /// Reads the tag at p and moves p past the element; returns the data offset.
      /// </summary>
      private static int Tag(byte[] b, ref int p, bool be, out int type, out int n)
      {
         uint w = (uint)Number(b, p, 6, be);
         int d = p + 8;
         if (w >> 16 != 0)
         {
            type = (int)(w & 0xFFFF);
            n = (int)(w >> 16);
            d = p + 4;
            p += 8;
         }
         else
         {
            type = (int)w;
            n = (int)Number(b, p + 4, 6, be);
            p = d + (type == 15 ? n : (n + 7) / 8 * 8);
         }
         return d;
      }

      private static void ReadMatrix(byte[] b, int p, bool be, Dictionary<string, double[]> vars)
      {
         int type, n;
         int cls = (int)Number(b, Tag(b, ref p, be, out type, out n), 6, be) & 0xFF;
         Tag(b, ref p, be, out type, out n);
         int d = Tag(b, ref p, be, out type, out n);
         string name = Encoding.ASCII.GetString(b, d, n);
         if (cls < 6 || cls > 15)
            return; // not a numeric array
         d = Tag(b, ref p, be, out type, out n);
         int size = Size(type);
         if (size == 0)
            throw new InvalidDataException(string.Format("unsupported data type {0} of variable '{1}'", type, name));
         double[] v = new double[n / size];
         for (int k = 0; k < v.Length; k++)
            v[k] = Number(b, d + k * size, type, be);
         vars[name] = v;
      }

      private static int Size(int type)
      {
         switch (type)
         {
            case 1: case 2: return 1;
            case 3: case 4: return 2;
            case 5: case 6: case 7: return 4;
            case 9: case 12: case 13: return 8;
            default: return 0;
         }
      }

      private static double Number(byte[] b, int p, int type, bool be)
      {
         int size = Size(type);
         Span<byte> t = stackalloc byte[8];
         b.AsSpan(p, size).CopyTo(t);
         if (be == BitConverter.IsLittleEndian)
            t.Slice(0, size).Reverse();
         switch (type)
         {
            case 1: return (sbyte)t[0];
            case 2: return t[0];
            case 3: return BitConverter.ToInt16(t);
            case 4: return BitConverter.ToUInt16(t);
            case 5: return BitConverter.ToInt32(t);
            case 6: return BitConverter.ToUInt32(t);
            case 7: return BitConverter.ToSingle(t);
            case 9: return BitConverter.ToDouble(t);
            case 12: return BitConverter.ToInt64(t);
            default: return BitConverter.ToUInt64(t);
         }
      }

      #endregion
   }
}
