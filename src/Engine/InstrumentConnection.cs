namespace Agilent.SignalStudio.Toolkit.Engine
{
   using System;
   using System.IO;
   using System.Net.Sockets;
   using System.Text;
   using System.Text.RegularExpressions;

   /// <summary>
   /// A SCPI connection to the signal generator over a raw TCP socket. The address is a VISA
   /// resource string (TCPIP0::host::port::SOCKET or TCPIP0::host[::inst0]::INSTR); the socket is
   /// opened on the first Write or Query and stays open until Dispose.
   /// </summary>
   internal sealed class InstrumentConnection : IDisposable
   {
      #region Fields

      private const int DefaultPort = 5025;
      private const int ConnectTimeoutMs = 3000;
      private const int ReadTimeoutMs = 10000;

      private static readonly Regex SocketAddress = new Regex(@"^TCPIP\d*::([^:]+)::(\d+)::SOCKET$", RegexOptions.IgnoreCase);
      private static readonly Regex InstrAddress = new Regex(@"^TCPIP\d*::([^:]+)(::inst0)?::INSTR$", RegexOptions.IgnoreCase);

      private readonly string _address;
      private TcpClient _client;
      private BufferedStream _stream;

      #endregion

      #region Construction

      /// <summary>
      /// Creates a connection for the given VISA address; the address is parsed at open.
      /// </summary>
      public InstrumentConnection(string address)
      {
         _address = address;
      }

      #endregion

      #region Open and close

      /// <summary>
      /// Opens the socket when it is not open yet.
      /// </summary>
      private void Open()
      {
         if (_client != null) return;
         string host;
         int port;
         Match match = SocketAddress.Match(_address);
         if (match.Success)
         {
            host = match.Groups[1].Value;
            port = int.Parse(match.Groups[2].Value);
         }
         else if ((match = InstrAddress.Match(_address)).Success)
         {
            host = match.Groups[1].Value;
            port = DefaultPort;
         }
         else if (_address.StartsWith("GPIB", StringComparison.OrdinalIgnoreCase) || _address.StartsWith("PXI", StringComparison.OrdinalIgnoreCase))
            throw new NotSupportedException("No VISA library is available for " + _address);
         else
            throw new ArgumentException("Not a supported instrument address: " + _address);

         var client = new TcpClient { NoDelay = true, ReceiveTimeout = ReadTimeoutMs };
         try
         {
            if (!client.ConnectAsync(host, port).Wait(ConnectTimeoutMs))
               throw new TimeoutException("The connection timed out.");
         }
         catch (Exception e)
         {
            client.Dispose();
            throw new IOException("Cannot connect to the instrument at " + _address + ": " + e.GetBaseException().Message, e);
         }
         _client = client;
         _stream = new BufferedStream(client.GetStream());
      }

      /// <summary>
      /// Closes the socket; the next Write or Query opens it again.
      /// </summary>
      public void Dispose()
      {
         if (_client == null) return;
         _stream.Dispose();
         _client.Dispose();
         _stream = null;
         _client = null;
      }

      #endregion

      #region Write and query

      /// <summary>
      /// Sends a command followed by "\n"; chars 0-255 are sent as single bytes (Latin-1).
      /// </summary>
      public void Write(string command)
      {
         Open();
         byte[] bytes = Encoding.Latin1.GetBytes(command + "\n");
         _stream.Write(bytes, 0, bytes.Length);
         _stream.Flush();
      }

      /// <summary>
      /// Sends a query and returns the reply: one line without "\n" (and without a trailing "\r"),
      /// or a whole definite-length block "#&lt;d&gt;&lt;len&gt;&lt;bytes&gt;" with one char a byte.
      /// </summary>
      public string Query(string query)
      {
         Write(query);
         var reply = new StringBuilder();
         int b = ReadByte();
         if (b == '#')
         {
            int d = ReadByte();
            if (d >= '1' && d <= '9')
            {
               string length = Encoding.Latin1.GetString(ReadBytes(d - '0'));
               reply.Append('#').Append((char)d).Append(length).Append(Encoding.Latin1.GetString(ReadBytes(int.Parse(length))));
               ReadByte();
               return reply.ToString();
            }
            reply.Append('#');
            b = d;
         }
         for (; b != '\n'; b = ReadByte())
            reply.Append((char)b);
         if (reply.Length > 0 && reply[reply.Length - 1] == '\r') reply.Length--;
         return reply.ToString();
      }

      private int ReadByte()
      {
         int b = _stream.ReadByte();
         if (b < 0) throw new IOException("The instrument at " + _address + " closed the connection.");
         return b;
      }

      private byte[] ReadBytes(int count)
      {
         byte[] buffer = new byte[count];
         _stream.ReadExactly(buffer, 0, count);
         return buffer;
      }

      #endregion
   }
}
