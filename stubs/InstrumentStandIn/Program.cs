// A stand-in for the RF signal generator (a device), used by the tests and the example on this
// machine. It is not a model of a real instrument: it only remembers what it is told over SCPI.
namespace InstrumentStandIn
{
   using System;
   using System.Threading;

   /// <summary>
   /// Runs the stand-in instrument from the command line:
   /// dotnet run --project stubs/InstrumentStandIn -- [port] [identity]
   /// </summary>
   public static class Program
   {
      /// <summary>
      /// Listens on 127.0.0.1 (port 5025 by default) until Ctrl+C or until the process is killed.
      /// </summary>
      public static void Main(string[] args)
      {
         int port = args.Length > 0 ? int.Parse(args[0]) : 5025;
         string identity = args.Length > 1 ? args[1] : StandInInstrument.DefaultIdentity;
         var stop = new ManualResetEvent(false);
         Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
         using (var instrument = new StandInInstrument(identity))
         {
            instrument.Start(port);
            Console.WriteLine("Stand-in instrument listening on " + instrument.Address);
            stop.WaitOne();
         }
      }
   }
}
