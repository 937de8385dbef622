using System;
using InstrumentStandIn;
using Xunit;

namespace Agilent.SignalStudio.Toolkit.Tests
{
   public class HardwareTests
   {
      public HardwareTests()
      {
         TestSupport.Init();
      }

      [Fact]
      public void SelfTestPassesWithASupportedGenerator()
      {
         using (StandInInstrument instrument = TestSupport.StartInstrument())
            TestSupport.Connect(instrument).Player.Hardware.SelfTest();
      }

      [Fact]
      public void SelfTestRefusals()
      {
         // A new Project has no current system, so it runs in simulation and the self test refuses
         // at once.
         Exception e = Assert.ThrowsAny<Exception>(() => new Project().Player.Hardware.SelfTest());
         Assert.Equal("Can not run self tests in simulation mode!", e.Message);

         Assert.Equal("Signal Generator model is not supported", SelfTestMessage("Acme,X1000,1,9.99.99"));
         // A supported model is not enough: the firmware revision in the identity string also
         // decides, and both an N5182B and an N5182A identity fail here.
         Assert.Equal("Signal Generator does not have compatible firmware", SelfTestMessage("Stand-in,N5182B,1,A.99.99"));
         Assert.Equal("Signal Generator does not have compatible firmware", SelfTestMessage("Stand-in,N5182A,1,A.01.7"));

         Project project = new Project();
         SystemInfo info = new SystemInfo();
         // DeadAddress names a loopback port that was free a moment ago, so the connection fails
         // and the signal generator check is the one that reports.
         info.SignalGeneratorAddress = TestSupport.DeadAddress();
         project.SystemConfiguration.SetCurrentSystem("Dead", info);
         e = Assert.ThrowsAny<Exception>(() => project.Player.Hardware.SelfTest());
         Assert.Equal("Signal Generator I/O test failed", e.Message);

         using (StandInInstrument instrument = TestSupport.StartInstrument())
         {
            // The same SystemInfo is reused with a live generator and an external arb on a dead
            // port, so the self test gets past the generator and fails on the arb.
            info.SignalGeneratorAddress = instrument.Address;
            info.ArbGeneratorAddress = TestSupport.DeadAddress();
            info.IQInputs = IqInputs.External;
            project.SystemConfiguration.SetCurrentSystem("DeadArb", info);
            e = Assert.ThrowsAny<Exception>(() => project.Player.Hardware.SelfTest());
            Assert.Equal("Arb Waveform Generator I/O test failed", e.Message);
         }
      }

      /// <summary>
      /// Starts an instrument reporting the given identity string, runs the self test against it
      /// and returns the message of the exception it must throw.
      /// </summary>
      private static string SelfTestMessage(string identity)
      {
         using (StandInInstrument instrument = TestSupport.StartInstrument(identity))
            return Assert.ThrowsAny<Exception>(() => TestSupport.Connect(instrument).Player.Hardware.SelfTest()).Message;
      }

      [Fact]
      public void InternalArbSettingsGoDownAndComeBackUp()
      {
         using (StandInInstrument instrument = TestSupport.StartInstrument())
         {
            Project project = TestSupport.Connect(instrument);
            AgilentSgInternalArb arb = (AgilentSgInternalArb)project.Player.Hardware.ArbWaveformGenerator;
            // With internal I/Q inputs the arb talks over the generator's own address.
            Assert.Equal(instrument.Address, arb.Address);
            arb.SampleClock = 50e6;
            arb.SampleClockSource = SampleClockSource.External;
            arb.RuntimeScaling = 70;
            arb.MarkerRoutingAltAmp = MarkerRouting.M2;
            arb.MarkerRoutingAlcHold = MarkerRouting.M3;
            arb.MarkerRoutingPulse = MarkerRouting.M4;
            // Marker indexes are zero-based: index 3 is sent as MARK4, while MARK1 below keeps its
            // positive default.
            arb.SetMarkerPolarity(3, MarkerPolarity.Negative);
            arb.UpdateToInst();

            Assert.Equal("50000000", arb.SCPIQuery(":RAD:ARB:SCL:RATE?"));
            Assert.Equal("EXT", arb.SCPIQuery(":RAD:ARB:CLOC:SOUR?"));
            Assert.Equal("70", arb.SCPIQuery(":RAD:ARB:RSC?"));
            Assert.Equal("M2", arb.SCPIQuery(":RAD:ARB:MDES:AAMP?"));
            Assert.Equal("M3", arb.SCPIQuery(":RAD:ARB:MDES:ALCH?"));
            Assert.Equal("M4", arb.SCPIQuery(":RAD:ARB:MDES:PULS?"));
            Assert.Equal("NEG", arb.SCPIQuery(":RAD:ARB:MPOL:MARK4?"));
            Assert.Equal("POS", arb.SCPIQuery(":RAD:ARB:MPOL:MARK1?"));

            // Changes made on the instrument directly must appear after UpdateFromInst; the
            // alt-amp routing, not touched here, keeps M2.
            arb.SCPICommand(":RAD:ARB:CLOC:SOUR INT");
            arb.SCPICommand(":RAD:ARB:MDES:PULS NONE");
            arb.SCPICommand(":RAD:ARB:MPOL:MARK1 NEG");
            arb.UpdateFromInst();
            Assert.Equal(SampleClockSource.Internal, arb.SampleClockSource);
            Assert.Equal(MarkerRouting.None, arb.MarkerRoutingPulse);
            Assert.Equal(MarkerPolarity.Negative, arb.GetMarkerPolarity(0));
            Assert.Equal(MarkerRouting.M2, arb.MarkerRoutingAltAmp);

            arb.RestoreDefaults();
            Assert.Equal(100e6, arb.SampleClock);
            arb.Preset();
            arb.Local();
            Assert.Equal("0", arb.SCPIQuery(":RAD:ARB:SCL:RATE?"));
            // Only marker indexes 0 to 3 exist, so index 4 is out of range.
            Assert.Throws<ArgumentOutOfRangeException>(() => arb.GetMarkerPolarity(4));
         }
      }

      [Fact]
      public void ArbIdentityIsReadByTestIO()
      {
         using (StandInInstrument instrument = TestSupport.StartInstrument())
         {
            ArbWaveformGenerator arb = TestSupport.Connect(instrument).Player.Hardware.ArbWaveformGenerator;
            Assert.Null(arb.Model);
            Assert.Null(arb.SerialNumber);

            arb.TestIO();

            Assert.Equal("N5182B", arb.Model);
            Assert.Equal("MY00000001", arb.SerialNumber);
         }
      }
   }
}
