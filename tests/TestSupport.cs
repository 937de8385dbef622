using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using InstrumentStandIn;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Agilent.SignalStudio.Toolkit.Tests
{
   /// <summary>
   /// Points the data folder at a temp folder and connects projects to the stand-in instrument.
   /// </summary>
   internal static class TestSupport
   {
      /// <summary>
      /// A temp folder of this test run.
      /// </summary>
      public static readonly string Folder = Path.Combine(Path.GetTempPath(), "toolkit-tests-" + Environment.ProcessId);

      /// <summary>
      /// Makes the data folder a temp folder; call before the first Project.
      /// </summary>
      public static void Init()
      {
         Directory.CreateDirectory(Folder);
         Environment.SetEnvironmentVariable("XDG_DATA_HOME", Folder);
      }

      /// <summary>
      /// Writes a file into the temp folder and returns its path.
      /// </summary>
      public static string WriteFile(string name, string text)
      {
         Init();
         string path = Path.Combine(Folder, name);
         File.WriteAllText(path, text);
         return path;
      }

      /// <summary>
      /// A new project whose current system is the stand-in instrument with the internal arb.
      /// </summary>
      public static Project Connect(StandInInstrument instrument)
      {
         Init();
         Project project = new Project();
         SystemInfo info = new SystemInfo();
         info.SignalGeneratorAddress = instrument.Address;
         info.IQInputs = IqInputs.Internal;
         project.SystemConfiguration.SetCurrentSystem("StandIn", info);
         return project;
      }

      /// <summary>
      /// The bytes of a file in the instrument's memory, read back over the arb's connection.
      /// </summary>
      public static byte[] Downloaded(Project project, string file)
      {
         string block = project.Player.Hardware.ArbWaveformGenerator.SCPIQuery(":MMEM:DATA? \"" + file + "\"");
         int digits = block[1] - '0';
         return Encoding.Latin1.GetBytes(block.Substring(2 + digits));
      }

      /// <summary>
      /// The downloaded big-endian 16-bit values of a waveform file: I, Q, I, Q, ...
      /// </summary>
      public static short[] Samples(Project project, string file)
      {
         byte[] data = Downloaded(project, file);
         short[] values = new short[data.Length / 2];
         for (int n = 0; n < values.Length; n++)
            values[n] = (short)((data[2 * n] << 8) | data[2 * n + 1]);
         return values;
      }

      /// <summary>
      /// An address on this machine where nothing listens.
      /// </summary>
      public static string DeadAddress()
      {
         TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
         listener.Start();
         int port = ((IPEndPoint)listener.LocalEndpoint).Port;
         listener.Stop();
         return "TCPIP0::127.0.0.1::" + port + "::SOCKET";
      }

      /// <summary>
      /// A stand-in instrument started on a free port.
      /// </summary>
      public static StandInInstrument StartInstrument(string identity = StandInInstrument.DefaultIdentity)
      {
         StandInInstrument instrument = new StandInInstrument(identity);
         instrument.Start();
         return instrument;
      }
   }

   /// <summary>
   /// Base of the tests that run against a stand-in instrument: a new instrument and a project
   /// connected to it for each test.
   /// </summary>
   public abstract class StandInTestBase : IDisposable
   {
      protected readonly StandInInstrument _instrument = TestSupport.StartInstrument();
      protected readonly Project _project;

      protected StandInTestBase()
      {
         _project = TestSupport.Connect(_instrument);
      }

      public void Dispose()
      {
         _instrument.Dispose();
      }
   }
}
