using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Xunit;

namespace Agilent.SignalStudio.Toolkit.Tests
{
   public class WaveformFormatTests : StandInTestBase
   {
      #region Helpers

      private static T Source<T>(Waveform wf, WaveformFileFormat format)
      {
         wf.SetCurrentWaveformFormat(format);
         Assert.Equal(format, wf.CurrentWaveformFormat);
         // Assert.IsType fails unless the source is exactly of type T, and returns it already
         // cast.
         return Assert.IsType<T>(wf.WaveformSource);
      }

      private T Source<T>(WaveformFileFormat format)
      {
         return Source<T>(_project.Player.Waveform, format);
      }

      /// <summary>
      /// Downloads the current waveform and returns its first I,Q values.
      /// </summary>
      private short[] Played(string name, int values)
      {
         _project.Player.Download();
         return TestSupport.Samples(_project, "WFM1:" + name).Take(values).ToArray();
      }

      private byte[] PlayedMarkers(string name)
      {
         return TestSupport.Downloaded(_project, "MKR1:" + name);
      }

      private static string Bin(string name, params byte[] data)
      {
         string path = Path.Combine(TestSupport.Folder, name);
         File.WriteAllBytes(path, data);
         return path;
      }

      private static byte[] Cat(params byte[][] parts)
      {
         return parts.SelectMany(p => p).ToArray();
      }

      // A MAT-file level 5 data element (little-endian, padded to 8 bytes).
      private static byte[] Element(int type, byte[] data)
      {
         // Pads the data to a multiple of 8: a 5-byte name gets (8 - 5) % 8 = 3 zero bytes, and an
         // 8-byte block gets (8 - 0) % 8 = 0.
         return Cat(BitConverter.GetBytes(type), BitConverter.GetBytes(data.Length), data, new byte[(8 - data.Length % 8) % 8]);
      }

      // A real double matrix of the given rows, column-major values.
      private static byte[] Matrix(string name, int rows, params double[] v)
      {
         // Nests the array flags, the dimensions (rows by v.Length / rows), the name and the
         // values as doubles inside one matrix element, in the order the MAT-file level 5 layout
         // expects.
         return Element(14, Cat(Element(6, new byte[] { 6, 0, 0, 0, 0, 0, 0, 0 }),
            Element(5, Cat(BitConverter.GetBytes(rows), BitConverter.GetBytes(v.Length / rows))),
            Element(1, Encoding.ASCII.GetBytes(name)), Element(9, v.SelectMany(BitConverter.GetBytes).ToArray())));
      }

      private static byte[] Compressed(byte[] element)
      {
         // The zlib stream leaves the memory stream open, so its length can be read after disposal
         // has flushed it; the result is a compressed-element tag, the compressed length and the
         // bytes.
         MemoryStream o = new MemoryStream();
         using (ZLibStream z = new ZLibStream(o, CompressionLevel.Optimal, true))
            z.Write(element);
         return Cat(BitConverter.GetBytes(15), BitConverter.GetBytes((int)o.Length), o.ToArray());
      }

      /// <summary>
      /// Makes a 128-byte header: 124 zero bytes of text, then the version bytes and the endian
      /// indicator written as "IM".
      /// </summary>
      private static readonly byte[] MatHeader = Cat(new byte[124], new byte[] { 0, 1, (byte)'I', (byte)'M' });

      /// <summary>
      /// Builds the magic text, CRLF, "#", the number of digits in the byte count, the count
      /// itself, then the data bytes (first at the start, zeros after) and a CLOCK line; for
      /// example, 15 bytes give "#215".
      /// </summary>
      private static byte[] Tek(string magic, int bytes, byte[] first)
      {
         byte[] data = new byte[bytes];
         first.CopyTo(data, 0);
         return Cat(Encoding.ASCII.GetBytes(magic + "\r\n#" + bytes.ToString().Length + bytes), data, Encoding.ASCII.GetBytes("CLOCK 1e8\r\n"));
      }

      #endregion

      [Fact]
      public void AsciiReadsDecimalHexQFileAndMarkers()
      {
         ASCIIFormat src = Source<ASCIIFormat>(WaveformFileFormat.ASCII);
         src.DataFileName = TestSupport.WriteFile("dec.txt", "32767 -32767\n\n0,16384\n1\t2\n");
         Assert.Equal(3, src.NumberofPoints);
         Assert.Equal(0, src.NumberofMarkers);
         Assert.Equal(new short[] { 32767, -32767, 0, 16384, 1, 2 }, Played("dec", 6));

         src.ASCIIDataFormat = ASCIIDataFormat.Hex;
         src.ASCIIDataSignFlag = ASCIIDataSignFlag.Unsigned;
         src.ASCIISwapIQ = true;
         src.DataFileName = TestSupport.WriteFile("hex.txt", "7FFF 8001\nFFFF 0000\n");
         Assert.Equal(2, src.NumberofPoints);
         Assert.Equal(new short[] { 1, -1, -32767, 32767 }, Played("hex", 4));
         src.ASCIIHexDataEndian = ASCIIHexDataEndian.Little;
         // Little-endian swaps each hex word's bytes: 8001 reads as 0x0180, so 384 - 32768 =
         // -32384, and 7FFF reads as 0xFF7F, so 65407 - 32768 = 32639.
         Assert.Equal(new short[] { -32384, 32639 }, Played("hex", 2));

         // With a separate Q file and the swap still on, the Q file's first value comes first:
         // 0001, read little-endian as 256, gives 256 - 32768 = -32512, and I's 0100 gives 1 -
         // 32768 = -32767.
         src.UseQFile = true;
         src.QFileName = TestSupport.WriteFile("q.txt", "0001\n0002\n0003\n0004\n");
         src.UseMarkers = true;
         src.MarkerFileName = TestSupport.WriteFile("mkr.txt", "1 0\n0,1\n1 1\n0 0\n");
         src.DataFileName = TestSupport.WriteFile("i.txt", "0100\n0200\n0300\n0400\n");
         Assert.Equal(4, src.NumberofPoints);
         Assert.Equal(2, src.NumberofMarkers);
         Assert.Equal(new short[] { -32512, -32767 }, Played("i", 2));
         // Each marker line becomes one byte, with column one as bit 0 and column two as bit 1: "1
         // 0" gives 1, "0,1" gives 2 and "1 1" gives 3.
         Assert.Equal(new byte[] { 1, 2, 3, 0 }, PlayedMarkers("i"));
         src.UseMarkers = false;
         Assert.Equal(0, src.NumberofMarkers);

         // A late-bound caller reaches each member by its own dispatch id.
         int[] ids = typeof(CCW.IASCIIFormat).GetProperties().Select(p => p.GetCustomAttribute<DispIdAttribute>().Value).ToArray();
         // The check fails if any two properties of the interface share a dispatch id.
         Assert.Equal(ids.Length, ids.Distinct().Count());
      }

      [Fact]
      public void MatlabReadsPlainAndCompressedFiles()
      {
         MatlabBinaryFormat src = Source<MatlabBinaryFormat>(WaveformFileFormat.Matlab5Binary);
         src.IDataVariable = "I";
         src.QDataVariable = "Q";
         src.MarkerVariable = "M";
         byte[] i = Matrix("I", 3, 0.5, -0.5, 1), q = Matrix("Q", 1, 0, 0, 0), m = Matrix("M", 3, 1, 0, 1, 0, 1, 1);
         src.DataFileName = Bin("plain.mat", Cat(MatHeader, i, q, m));
         Assert.Equal(3, src.NumberofPoints);
         // Markers count only once UseMarkers is on; the two columns of M then give two.
         Assert.Equal(0, src.NumberofMarkers);
         src.UseMarkers = true;
         Assert.Equal(2, src.NumberofMarkers);
         // Values are scaled by 32767 and rounded: 0.5 gives 16384, -0.5 gives -16384 and 1 gives
         // 32767.
         Assert.Equal(new short[] { 16384, 0, -16384, 0, 32767, 0 }, Played("plain", 6));
         Assert.Equal(new byte[] { 1, 2, 3 }, PlayedMarkers("plain"));

         // The same three elements wrapped as compressed elements must give the same counts and
         // values.
         src.DataFileName = Bin("zip.mat", Cat(MatHeader, Compressed(i), Compressed(q), Compressed(m)));
         Assert.Equal(3, src.NumberofPoints);
         Assert.Equal(2, src.NumberofMarkers);
         Assert.Equal(new short[] { 16384, 0, -16384 }, Played("zip", 3));
      }

      [Fact]
      public void Agilent16BitReadsBothEndiansAndMarkerCount()
      {
         AgtSG16BitFormat src = Source<AgtSG16BitFormat>(WaveformFileFormat.AgilentSG16Bit);
         // Each file is 16 bytes, and after a 4-byte header that leaves three points of two 16-bit
         // values. Little-endian 1,0 and 255,255 read as 1 and -1, while big-endian 0,1 and
         // 255,254 read as 1 and -2. The marker count follows the header's second field in the
         // file's byte order.
         src.DataFileName = Bin("le.bin", Cat(new byte[] { (byte)'1', (byte)'6', 2, 0, 1, 0, 255, 255 }, new byte[8]));
         Assert.Equal(3, src.NumberofPoints);
         Assert.Equal(0, src.NumberofMarkers);
         src.UseMarkers = true;
         src.MarkerFileName = Bin("mkr.bin", 1, 2, 3);
         Assert.Equal(2, src.NumberofMarkers);
         Assert.Equal(new short[] { 1, -1 }, Played("le", 2));
         Assert.Equal(new byte[] { 1, 2, 3 }, PlayedMarkers("le"));

         src.BigEndian = true;
         src.DataFileName = Bin("be.bin", Cat(new byte[] { (byte)'1', (byte)'6', 0, 3, 0, 1, 255, 254 }, new byte[8]));
         Assert.Equal(3, src.NumberofPoints);
         Assert.Equal(3, src.NumberofMarkers);
         Assert.Equal(new short[] { 1, -2 }, Played("be", 2));
         src.UseMarkers = false;
         Assert.Equal(0, src.NumberofMarkers);
      }

      [Fact]
      public void Agilent14BitReadsBothEndians()
      {
         AgtSG14BitFormat src = Source<AgtSG14BitFormat>(WaveformFileFormat.AgilentSG14Bit);
         src.IDataFileName = Bin("i14.bin", 0xFF, 0x1F, 0x01, 0xE0);
         src.QDataFileName = Bin("q14.bin", 0, 0, 0, 0x10);
         Assert.Equal(2, src.NumberofPoints);
         // Little-endian words scale by 32767 / 8191: 0x1FFF gives 32767, 0x1000 gives 16386, and
         // 0xE001 as a 14-bit signed value gives -8191, which scales to -32767.
         Assert.Equal(new short[] { 32767, 0, -32767, 16386 }, Played("i14", 4));
         src.BigEndian = true;
         Assert.Equal(new short[] { -900, 0, 1920, 64 }, Played("i14", 4));
         Assert.Equal(0, src.NumberofMarkers);
      }

      [Fact]
      public void Awg520ReadsFloatingAndPatternFiles()
      {
         AWG520FloatingFormat wfm = Source<AWG520FloatingFormat>(WaveformFileFormat.AWG520Floating);
         wfm.IDataFileName = Bin("i.wfm", Tek("MAGIC 1000", 15, Cat(BitConverter.GetBytes(0.5f), new byte[] { 3 })));
         wfm.QDataFileName = Bin("q.wfm", Tek("MAGIC 1000", 15, Cat(BitConverter.GetBytes(-0.25f), new byte[] { 1 })));
         Assert.Equal(3, wfm.NumberofPoints);
         Assert.Equal(4, wfm.NumberofMarkers);
         Assert.Equal(new short[] { 16384, -8192 }, Played("i", 2));
         Assert.Equal(7, PlayedMarkers("i")[0]);

         AWG520PatternFormat pat = Source<AWG520PatternFormat>(WaveformFileFormat.AWG520Pattern);
         // Pattern files hold two bytes per point, so 8 bytes give four points, and the marker
         // count is again four.
         pat.IDataFileName = Bin("i.pat", Tek("MAGIC 2000", 8, new byte[] { 0xFF, 0x23 }));
         pat.QDataFileName = Bin("q.pat", Tek("MAGIC 2000", 8, new byte[] { 0x00, 0x40 }));
         Assert.Equal(4, pat.NumberofPoints);
         Assert.Equal(4, pat.NumberofMarkers);
         Assert.Equal(new short[] { 32767, -32767 }, Played("i", 2));
         Assert.Equal(9, PlayedMarkers("i")[0]);
      }

      [Fact]
      public void BadFilesThrowWithTheFileNameAndSameFormatKeepsTheReader()
      {
         // A fresh project with no current system is enough, since only the readers are checked
         // here.
         Waveform wf = new Project().Player.Waveform;
         ASCIIFormat src = Source<ASCIIFormat>(wf, WaveformFileFormat.ASCII);
         string missing = Path.Combine(TestSupport.Folder, "missing.txt");
         // A missing file fails in the setter, and so does a line with three fields, as invalid
         // data; both messages contain the path.
         Assert.Contains(missing, Assert.Throws<FileNotFoundException>(() => src.DataFileName = missing).Message);
         string bad = TestSupport.WriteFile("bad.txt", "1 2 3\n");
         Assert.Contains(bad, Assert.Throws<InvalidDataException>(() => src.DataFileName = bad).Message);
         src.DataFileName = TestSupport.WriteFile("ok.txt", "1 2\n");
         // Selecting ASCII again returns the reader that already holds ok.txt, so its point count
         // is still one.
         Assert.Equal(1, Source<ASCIIFormat>(wf, WaveformFileFormat.ASCII).NumberofPoints);

         AgtSG16BitFormat agt = Source<AgtSG16BitFormat>(wf, WaveformFileFormat.AgilentSG16Bit);
         agt.DataFileName = Bin("bad16.bin", 1, 2, 3, 4);
         // These four bytes are not accepted as a 16-bit file, but the error surfaces only when
         // the point count is read, not when the name is set.
         Assert.Contains(agt.DataFileName, Assert.Throws<InvalidDataException>(() => agt.NumberofPoints).Message);

         MatlabBinaryFormat mat = Source<MatlabBinaryFormat>(wf, WaveformFileFormat.Matlab5Binary);
         mat.IDataVariable = "nope";
         mat.DataFileName = Bin("novar.mat", Cat(MatHeader, Matrix("I", 1, 0)));
         // The error for a variable the file lacks quotes the requested name.
         Assert.Contains("'nope'", Assert.Throws<InvalidDataException>(() => mat.NumberofPoints).Message);
      }
   }
}
