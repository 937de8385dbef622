using System;
using Xunit;

namespace Agilent.SignalStudio.Toolkit.Tests
{
   public class ToolKitTests : StandInTestBase
   {
      private readonly ToolKit _player;

      public ToolKitTests()
      {
         _player = _project.Player;
      }

      /// <summary>
      /// Selects the ASCII format and loads a file of "I Q" lines.
      /// </summary>
      private void Load(string name, string lines)
      {
         _player.Waveform.SetCurrentWaveformFormat(WaveformFileFormat.ASCII);
         ((ASCIIFormat)_player.Waveform.WaveformSource).DataFileName = TestSupport.WriteFile(name + ".txt", lines);
      }

      /// <summary>
      /// The arb; what it sends is read back over its own connection.
      /// </summary>
      private ArbWaveformGenerator Arb { get { return _player.Hardware.ArbWaveformGenerator; } }

      [Fact]
      public void DownloadScalesMirrorsAndAutoScales()
      {
         Load("four", "16384 -16384\n32767 0\n-32767 8192\n0 100\n");
         _player.Waveform.ScaleFactor = 50;
         _player.Download();
         // Scale factor 50 halves each value and rounds: 16384 becomes 8192, 32767 becomes 16384
         // and 100 becomes 50.
         Assert.Equal(new short[] { 8192, -8192, 16384, 0, -16384, 4096, 0, 50 }, TestSupport.Samples(_project, "WFM1:four"));
         Assert.Equal("\"WFM1:four\"", Arb.SCPIQuery(":RAD:ARB:WAV?"));

         Load("half", "16384 -8192\n0 8192\n");
         // Autoscale sets the factor so the largest magnitude reaches full scale: the peak 16384
         // gives 100 * 32767 / 16384, about 199.99. Mirroring negates Q, so -8192 becomes 16384
         // and 8192 becomes -16384.
         _player.Waveform.AutoScaleEnabled = true;
         _player.Waveform.MirrorSpectrum = true;
         _player.Download();
         Assert.Equal(100 * 32767 / 16384.0, _player.Waveform.ScaleFactor, 6);
         Assert.Equal(new short[] { 32767, 16384, 0, -16384 }, TestSupport.Samples(_project, "WFM1:half"));
      }

      [Fact]
      public void DownloadOversamplesNamesAndSendsMarkers()
      {
         Load("two", "0 1000\n1000 3000\n");
         ASCIIFormat source = (ASCIIFormat)_player.Waveform.WaveformSource;
         source.UseMarkers = true;
         source.MarkerFileName = TestSupport.WriteFile("two.mkr", "1 0\n0 1\n");
         // Ratio 2 inserts a midpoint after each point and wraps from the last point back to the
         // first: between (1000, 3000) and (0, 1000) comes (500, 2000). Each marker value is
         // repeated for its inserted point, giving the four bytes 1, 1, 2, 2 after the "#14"
         // length prefix.
         _player.Waveform.OversamplingRatio = 2;
         _player.Waveform.ArbDestinitionFileName = "named";
         _player.Download();

         Assert.Equal(new short[] { 0, 1000, 500, 2000, 1000, 3000, 500, 2000 }, TestSupport.Samples(_project, "WFM1:named"));
         Assert.Equal("#14\u0001\u0001\u0002\u0002", Arb.SCPIQuery(":MMEM:DATA? \"MKR1:named\""));
      }

      [Fact]
      public void SampleRateFollowsOversamplingAndIsSent()
      {
         Load("rate", "1 1\n");
         _player.Waveform.OriginalWaveformSampleRate = 25e6;
         _player.Waveform.OversamplingRatio = 4;

         // The target rate is the original rate times the oversampling ratio, 25e6 * 4 = 100e6,
         // and the arb's sample clock follows it at once; the download then sends 10e6 * 4 = 40e6.
         Assert.Equal(100e6, _player.Waveform.TargetWaveformSampleRate);
         Assert.Equal(100e6, Arb.SampleClock);
         _player.Waveform.OriginalWaveformSampleRate = 10e6;
         _player.Download();
         Assert.Equal("40000000", Arb.SCPIQuery(":RAD:ARB:SCL:RATE?"));
      }

      [Fact]
      public void PlayAndStopSwitchTheOutputs()
      {
         SignalGenerator sg = _player.Hardware.SignalGenerator;
         _player.Play();
         Assert.Equal("ON", sg.SCPIQuery(":OUTP?"));
         Assert.Equal("ON", sg.SCPIQuery(":OUTP:MOD?"));
         Assert.Equal("ON", Arb.SCPIQuery(":RAD:ARB?"));
         Assert.True(sg.RfOutputEnabled);

         _player.Stop();
         Assert.Equal("OFF", sg.SCPIQuery(":OUTP?"));
         Assert.Equal("OFF", Arb.SCPIQuery(":RAD:ARB?"));
         Assert.False(sg.RfOutputEnabled);

         Load("played", "1 1\n");
         _player.DownloadAndPlay();
         Assert.Equal("ON", sg.SCPIQuery(":OUTP?"));
         Assert.Equal(new short[] { 1, 1 }, TestSupport.Samples(_project, "WFM1:played"));
      }

      [Fact]
      public void UpdateHardwareSettingsReadsTheInstrument()
      {
         _player.Hardware.SignalGenerator.UpdateToInst();
         Arb.UpdateToInst();
         // These commands bypass the objects, so only UpdateHardwareSettings can bring 2e9 and 5e7
         // back into them.
         _player.Hardware.SignalGenerator.SCPICommand(":FREQ 2E9");
         Arb.SCPICommand(":RAD:ARB:SCL:RATE 5E7");

         _player.UpdateHardwareSettings();

         Assert.Equal(2e9, _player.Hardware.SignalGenerator.Frequency);
         Assert.Equal(5e7, Arb.SampleClock);
      }

      [Fact]
      public void RealTimeUpdateSendsChangesAtOnce()
      {
         SignalGenerator sg = _player.Hardware.SignalGenerator;
         Load("live", "16384 0\n");
         sg.Frequency = 3e9;
         _player.Waveform.ScaleFactor = 50;
         Assert.Equal("0", sg.SCPIQuery(":FREQ?"));
         Assert.Equal("#10", Arb.SCPIQuery(":MMEM:DATA? \"WFM1:live\""));

         _player.RealTimeUpdate = true;
         sg.Frequency = 4e9;
         Assert.Equal("4000000000", sg.SCPIQuery(":FREQ?"));
         // With real-time update on, a scale change downloads again, and 16384 * 2 = 32768 is
         // clipped to 32767.
         _player.Waveform.ScaleFactor = 200;
         Assert.Equal(new short[] { 32767, 0 }, TestSupport.Samples(_project, "WFM1:live"));
      }

      [Fact]
      public void DefaultsSimulationAndMissingFile()
      {
         _player.Waveform.ScaleFactor = 10;
         _player.Waveform.MirrorSpectrum = true;
         _player.Waveform.RestoreDefaults();
         Assert.Equal(100, _player.Waveform.ScaleFactor);
         Assert.False(_player.Waveform.MirrorSpectrum);

         // Downloading with no data file set throws an error that mentions the data file.
         Exception e = Assert.Throws<InvalidOperationException>(() => _player.Download());
         Assert.Contains("data file", e.Message);

         ToolKit simulation = new Project().Player;
         simulation.Waveform.SetCurrentWaveformFormat(WaveformFileFormat.ASCII);
         ((ASCIIFormat)simulation.Waveform.WaveformSource).DataFileName = TestSupport.WriteFile("sim.txt", "8192 0\n");
         simulation.Waveform.AutoScaleEnabled = true;
         // In simulation, download and play still run locally: autoscale gives 100 * 32767 / 8192,
         // about 399.99, and the RF output flag turns on.
         simulation.DownloadAndPlay();
         Assert.Equal(100 * 32767 / 8192.0, simulation.Waveform.ScaleFactor, 6);
         Assert.True(simulation.Hardware.SignalGenerator.RfOutputEnabled);
      }
   }
}
