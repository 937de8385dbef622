// A stand-in for the RF signal generator (a device), used by the tests and the example on this
// machine. It is not a model of a real instrument: it only remembers what it is told over SCPI.
namespace InstrumentStandIn
{
   using System;
   using System.Collections.Generic;
   using System.IO;
   using System.Net;
   using System.Net.Sockets;
   using System.Text;
   using System.Threading;

   /// <summary>
   /// A stand-in for the signal generator that serves a raw SCPI socket on the loopback address.
   /// It answers *IDN?, forgets everything on *RST, stores :MMEM:DATA blocks, and stores any other
   /// "HEADER value" command so that "HEADER?" returns the value.
   /// </summary>
   public class StandInInstrument : IDisposable
   {
      #region Fields

      /// <summary>
      /// The identity returned by *IDN? when none is given.
      /// </summary>
      public const string DefaultIdentity = "Stand-in,N5182B,MY00000001,B.01.00";

      private readonly string _identity;
      private readonly object _lock = new object();
      private readonly Dictionary<string, string> _settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
      private readonly Dictionary<string, string> _files = new Dictionary<string, string>();
      private readonly List<TcpClient> _clients = new List<TcpClient>();
      private TcpListener _listener;
      private bool _disposed;

      #endregion

      #region Construction

      /// <summary>
      /// Creates a stand-in that answers *IDN? with the given identity.
      /// </summary>
      public StandInInstrument(string identity = DefaultIdentity)
      {
         _identity = identity;
      }

      #endregion

      #region Properties

      /// <summary>
      /// Gets the port the stand-in listens on (valid after Start).
      /// </summary>
      public int Port { get; private set; }

      /// <summary>
      /// Gets the VISA-style socket address of the stand-in.
      /// </summary>
      public string Address => "TCPIP0::127.0.0.1::" + Port + "::SOCKET";

      #endregion

      #region Listening

      /// <summary>
      /// Starts listening on 127.0.0.1 on the given port (0 = a free port).
      /// </summary>
      public void Start(int port = 0)
      {
         _listener = new TcpListener(IPAddress.Loopback, port);
         _listener.Start();
         Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
         new Thread(AcceptLoop) { IsBackground = true, Name = "StandIn accept" }.Start();
      }

      /// <summary>
      /// Stops listening and closes the open connections.
      /// </summary>
      public void Dispose()
      {
         lock (_lock)
         {
            _disposed = true;
            _listener?.Stop();
            foreach (TcpClient client in _clients)
               client.Close();
            _clients.Clear();
         }
      }

      private void AcceptLoop()
      {
         try
         {
            while (true)
            {
               TcpClient client = _listener.AcceptTcpClient();
               lock (_lock)
               {
                  if (_disposed) { client.Close(); return; }
                  _clients.Add(client);
               }
               new Thread(() => Serve(client)) { IsBackground = true, Name = "StandIn connection" }.Start();
            }
         }
         catch (SocketException) { }
         catch (ObjectDisposedException) { }
         catch (InvalidOperationException) { }
      }

      private void Serve(TcpClient client)
      {
         try
         {
            using (client)
            {
               Stream stream = new BufferedStream(client.GetStream());
               string line;
               while ((line = ReadCommand(stream)) != null)
               {
                  string reply = Execute(line);
                  if (reply == null) continue;
                  byte[] bytes = Encoding.Latin1.GetBytes(reply + "\n");
                  stream.Write(bytes, 0, bytes.Length);
                  stream.Flush();
               }
            }
         }
         catch (Exception)
         {
            // The peer went away, Dispose closed the connection, or a command was malformed.
         }
         finally
         {
            lock (_lock) _clients.Remove(client);
         }
      }

      #endregion

      #region Protocol

      /// <summary>
      /// Reads one command up to "\n" (not included, a trailing "\r" dropped); a definite-length
      /// block that starts an argument is read raw. Returns null at the end of the stream.
      /// </summary>
      private static string ReadCommand(Stream stream)
      {
         var line = new MemoryStream();
         int previous = -1;
         long blockEnd = 0;
         int b = stream.ReadByte();
         if (b < 0) return null;
         while (b >= 0 && b != '\n')
         {
            line.WriteByte((byte)b);
            int next = stream.ReadByte();
            if (b == '#' && (previous == ' ' || previous == ',') && next >= '1' && next <= '9')
            {
               line.WriteByte((byte)next);
               byte[] digits = ReadExactly(stream, next - '0');
               line.Write(digits, 0, digits.Length);
               byte[] data = ReadExactly(stream, int.Parse(Encoding.Latin1.GetString(digits)));
               line.Write(data, 0, data.Length);
               previous = -1;
               blockEnd = line.Length;
               b = stream.ReadByte();
               continue;
            }
            previous = b;
            b = next;
         }
         if (line.Length > blockEnd && line.GetBuffer()[line.Length - 1] == '\r')
            line.SetLength(line.Length - 1);
         return Encoding.Latin1.GetString(line.ToArray());
      }

      private static byte[] ReadExactly(Stream stream, int count)
      {
         byte[] buffer = new byte[count];
         stream.ReadExactly(buffer, 0, count);
         return buffer;
      }

      /// <summary>
      /// Executes one command and returns the reply (without "\n"), or null when there is none.
      /// </summary>
      private string Execute(string line)
      {
         int space = line.IndexOf(' ');
         string header = space < 0 ? line : line.Substring(0, space);
         string rest = space < 0 ? "" : line.Substring(space + 1);
         string value = rest.Trim();
         if (header.Length == 0) return null;
         lock (_lock)
         {
            if (header.Equals("*IDN?", StringComparison.OrdinalIgnoreCase)) return _identity;
            if (header.Equals("*RST", StringComparison.OrdinalIgnoreCase))
            {
               _settings.Clear();
               _files.Clear();
               return null;
            }
            if (header.Equals(":MMEM:DATA", StringComparison.OrdinalIgnoreCase))
            {
               int start = rest.IndexOf('"');
               int end = rest.IndexOf('"', start + 1);
               int hash = rest.IndexOf('#', end);
               int digits = rest[hash + 1] - '0';
               int length = int.Parse(rest.Substring(hash + 2, digits));
               _files[rest.Substring(start + 1, end - start - 1)] = rest.Substring(hash + 2 + digits, length);
               return null;
            }
            if (header.Equals(":MMEM:DATA?", StringComparison.OrdinalIgnoreCase))
            {
               string data;
               if (!_files.TryGetValue(value.Trim('"'), out data)) return "#10";
               string length = data.Length.ToString();
               return "#" + length.Length + length + data;
            }
            if (header.EndsWith("?"))
            {
               string stored;
               return _settings.TryGetValue(header.Substring(0, header.Length - 1), out stored) ? stored : "0";
            }
            _settings[header] = value;
            return null;
         }
      }

      #endregion
   }
}
