/*
 * Plays an ASCII IQ file from the command line: builds a project whose current system holds the
 * generator address with internal IQ inputs, selects the ASCII format and its data file, sets
 * frequency, amplitude and source sample rate, then downloads and plays, and prints the point
 * count, target rate and two query replies.
 */
using System;
using Agilent.SignalStudio.Toolkit;

namespace Examples
{
   /// <summary>
   /// Plays an ASCII IQ file on a signal generator:
   /// dotnet run --project Examples -- &lt;instrument address&gt; &lt;ASCII IQ file&gt;
   /// </summary>
   public static class FileRootExample
   {
      public static void Main(string[] args)
      {
         if (args.Length != 2)
         {
            Console.WriteLine("usage: FileRootExample <instrument address> <ASCII IQ file>");
            return;
         }

         Project project = new Project();
         SystemInfo system = new SystemInfo();
         system.SignalGeneratorAddress = args[0];
         system.IQInputs = IqInputs.Internal;
         project.SystemConfiguration.SetCurrentSystem("Example", system);

         ToolKit player = project.Player;
         player.Waveform.SetCurrentWaveformFormat(WaveformFileFormat.ASCII);
         // The cast works only when the source is an ASCIIFormat, so the ASCII format is selected
         // first.
         ASCIIFormat source = (ASCIIFormat)player.Waveform.WaveformSource;
         source.DataFileName = args[1];

         SignalGenerator sg = player.Hardware.SignalGenerator;
         sg.Frequency = 1.5e9;
         sg.Amplitude = -10;
         player.Waveform.OriginalWaveformSampleRate = 50e6;
         player.DownloadAndPlay();

         Console.WriteLine("Points: " + source.NumberofPoints);
         Console.WriteLine("Target sample rate: " + player.Waveform.TargetWaveformSampleRate);
         Console.WriteLine(":OUTP? " + sg.SCPIQuery(":OUTP?"));
         Console.WriteLine(":FREQ? " + sg.SCPIQuery(":FREQ?"));
      }
   }
}
