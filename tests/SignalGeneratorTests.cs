using System;
using InstrumentStandIn;
using Xunit;

namespace Agilent.SignalStudio.Toolkit.Tests
{
   public class SignalGeneratorTests : StandInTestBase
   {
      private SignalGenerator Sg { get { return _project.Player.Hardware.SignalGenerator; } }

      [Fact]
      public void SettingsGoDownAndComeBackUp()
      {
         Sg.Frequency = 2.5e9;
         Sg.FrequencyOffset = 1e3;
         Sg.Amplitude = -12.5;
         Sg.AlcEnabled = false;
         // Enumerated values go down as numbers or short keywords: Bw10kHz is sent as 10000,
         // Manual power search as OFF and the through filter as THR.
         Sg.AlcLoopBandwidth = AlcLoopBandwidth.Bw10kHz;
         Sg.Attenuation = 20;
         Sg.PowerSearchMode = PowerSearchMode.Manual;
         Sg.PowerSearchReference = PowerSearchReference.Fixed;
         Sg.RfDuringPowerSearch = RFDuringPowerSearch.Minimum;
         Sg.IQModulationAttenuation = 3;
         Sg.ModFilter = ModFilter.BwThrough;
         Sg.IqAdjustmentsEnabled = true;
         Sg.IOffset = 0.25;
         Sg.UpdateToInst();

         Assert.Equal("2500000000", Sg.SCPIQuery(":FREQ?"));
         Assert.Equal("1000", Sg.SCPIQuery(":FREQ:OFFS?"));
         Assert.Equal("-12.5", Sg.SCPIQuery(":POW?"));
         Assert.Equal("OFF", Sg.SCPIQuery(":POW:ALC?"));
         Assert.Equal("10000", Sg.SCPIQuery(":POW:ALC:BWID?"));
         Assert.Equal("20", Sg.SCPIQuery(":POW:ATT?"));
         Assert.Equal("OFF", Sg.SCPIQuery(":POW:ALC:SEAR?"));
         Assert.Equal("FIX", Sg.SCPIQuery(":POW:ALC:SEAR:REF?"));
         Assert.Equal("MIN", Sg.SCPIQuery(":POW:ALC:SEAR:RF?"));
         Assert.Equal("3", Sg.SCPIQuery(":DM:ATT?"));
         Assert.Equal("THR", Sg.SCPIQuery(":DM:FILT?"));
         Assert.Equal("ON", Sg.SCPIQuery(":DM:IQAD?"));
         Assert.Equal("0.25", Sg.SCPIQuery(":DM:IQAD:IOFF?"));

         // These commands change the instrument behind the object's back; UpdateFromInst maps them
         // back, so 100 gives Bw100Hz, ON gives Auto and 40E6 gives Bw40MHz.
         Sg.SCPICommand(":FREQ 3E9");
         Sg.SCPICommand(":POW:ALC 1");
         Sg.SCPICommand(":POW:ALC:BWID 100");
         Sg.SCPICommand(":POW:ALC:SEAR ON");
         Sg.SCPICommand(":DM:FILT 40E6");
         Sg.SCPICommand(":DM:IQAD:QSK -1.5");
         Sg.UpdateFromInst();

         Assert.Equal(3e9, Sg.Frequency);
         Assert.True(Sg.AlcEnabled);
         Assert.Equal(AlcLoopBandwidth.Bw100Hz, Sg.AlcLoopBandwidth);
         Assert.Equal(PowerSearchMode.Auto, Sg.PowerSearchMode);
         Assert.Equal(ModFilter.Bw40MHz, Sg.ModFilter);
         Assert.Equal(-1.5, Sg.QuadratureSkew);
         // The search reference was not changed on the instrument, so it stays Fixed after the
         // read.
         Assert.Equal(PowerSearchReference.Fixed, Sg.PowerSearchReference);
      }

      [Fact]
      public void DirectControlsReachTheInstrument()
      {
         Sg.TestIO();
         Sg.SCPICommand(":FREQ 5E9");
         Sg.Preset();
         Assert.Equal("0", Sg.SCPIQuery(":FREQ?"));

         Sg.Local();
         Assert.Equal(StandInInstrument.DefaultIdentity, Sg.SCPIQuery("*IDN?"));

         Sg.Frequency = 4e9;
         // RestoreDefaults only resets the local value to 1e9; the instrument still reports "0".
         Sg.RestoreDefaults();
         Assert.Equal(1e9, Sg.Frequency);
         Assert.Equal("0", Sg.SCPIQuery(":FREQ?"));

         Sg.PowerSearchReference = PowerSearchReference.Fixed;
         // PowerSearch sends a one-time search together with the chosen reference.
         Sg.PowerSearch();
         Assert.Equal("ONCE", Sg.SCPIQuery(":POW:ALC:SEAR?"));
         Assert.Equal("FIX", Sg.SCPIQuery(":POW:ALC:SEAR:REF?"));
         Sg.DCCal();
         Assert.Equal("", Sg.SCPIQuery(":CAL:IQ:DC?"));
      }

      [Fact]
      public void TestIOThrowsWhereNothingListens()
      {
         SystemInfo info = new SystemInfo();
         info.SignalGeneratorAddress = TestSupport.DeadAddress();
         _project.SystemConfiguration.SetCurrentSystem("Nothing", info);

         Exception e = Assert.ThrowsAny<Exception>(() => Sg.TestIO());
         // The failure message names the address that could not be reached.
         Assert.Contains(info.SignalGeneratorAddress, e.Message);
      }

      [Fact]
      public void SimulationAndVisaAddressesRefuseIO()
      {
         const string address = "GPIB0::19::INSTR";
         Project simulation = new Project();
         // Without a current system there is no instrument, so I/O is refused. A GPIB address is
         // accepted by SystemInfo, but I/O on it raises NotSupportedException naming the address.
         Exception e = Assert.Throws<InvalidOperationException>(() => simulation.Player.Hardware.SignalGenerator.SCPIQuery("*IDN?"));
         Assert.Contains("no instrument", e.Message);

         SystemInfo info = new SystemInfo();
         info.SignalGeneratorAddress = address;
         simulation.SystemConfiguration.SetCurrentSystem("Visa", info);
         e = Assert.Throws<NotSupportedException>(() => simulation.Player.Hardware.SignalGenerator.SCPIQuery("*IDN?"));
         Assert.Contains(address, e.Message);
      }
   }
}
