/*
 * Tests the system configuration: a database of named systems that outlives any one Project
 * because it lives in the data folder, the current system and how it is copied into the hardware
 * objects, and the checks on addresses and I/Q input values. Info builds a SystemInfo from its
 * three parts through the same setters that the refusal test probes.
 */
using System;
using Xunit;

namespace Agilent.SignalStudio.Toolkit.Tests
{
   public class SystemConfigurationTests
   {
      public SystemConfigurationTests()
      {
         TestSupport.Init();
      }

      private static SystemInfo Info(string sg, string arb, IqInputs inputs)
      {
         SystemInfo info = new SystemInfo();
         info.SignalGeneratorAddress = sg;
         info.ArbGeneratorAddress = arb;
         info.IQInputs = inputs;
         return info;
      }

      [Fact]
      public void DatabaseIsKeptAcrossProjects()
      {
         Project project = new Project();
         project.SystemConfiguration.AddSystemToDatabase("Bench", Info("TCPIP0::127.0.0.1::5025::SOCKET", null, IqInputs.Internal));

         Assert.True(project.SystemConfiguration.SystemExists("Bench"));
         Assert.Contains("Bench", project.SystemConfiguration.DiscoverSystemNames());
         // A second Project sees the system, so the database is stored outside the Project
         // instance; removal shows up in new Projects the same way.
         Assert.True(new Project().SystemConfiguration.SystemExists("Bench"));

         project.SystemConfiguration.RemoveSystemFromDatabase("Bench");
         Assert.False(project.SystemConfiguration.SystemExists("Bench"));
         Assert.False(new Project().SystemConfiguration.SystemExists("Bench"));
      }

      [Theory]
      [InlineData(IqInputs.Internal)]
      [InlineData(IqInputs.External)]
      [InlineData(IqInputs.ExternalWideband)]
      public void CurrentSystemRoundTrip(IqInputs inputs)
      {
         Project project = new Project();
         const string sg = "TCPIP0::127.0.0.1::5025::SOCKET", arb = "TCPIP0::127.0.0.1::5026::SOCKET";
         // SetCurrentSystem also stores the system, which is why another Project can select it by
         // name below.
         project.SystemConfiguration.SetCurrentSystem("Kind" + inputs, Info(sg, arb, inputs));

         SystemInfo current = project.SystemConfiguration.GetCurrentSystemInfo();
         Assert.Equal(sg, current.SignalGeneratorAddress);
         // With internal I/Q inputs the arb address is replaced by the generator's, so Internal
         // reads back the port-5025 address for both, while the external kinds keep port 5026.
         Assert.Equal(inputs == IqInputs.Internal ? sg : arb, current.ArbGeneratorAddress);
         Assert.Equal(inputs, current.IQInputs);
         Assert.Equal(sg, project.Player.Hardware.SignalGenerator.Address);
         Assert.Equal(inputs, project.Player.Hardware.SignalGenerator.IqInputs);

         Project other = new Project();
         other.SystemConfiguration.SetCurrentSystemFromDatabase("Kind" + inputs);
         Assert.Equal(inputs, other.SystemConfiguration.GetCurrentSystemInfo().IQInputs);
         Assert.Equal(inputs == IqInputs.Internal ? sg : arb, other.SystemConfiguration.GetCurrentSystemInfo().ArbGeneratorAddress);
         Assert.Equal(sg, other.Player.Hardware.SignalGenerator.Address);
      }

      [Fact]
      public void RefusesBadNamesAddressesAndInputs()
      {
         SystemInfo info = new SystemInfo();

         Assert.Throws<ArgumentException>(() => new Project().SystemConfiguration.SetCurrentSystemFromDatabase("Nowhere"));
         // Only addresses starting with TCPIP, GPIB or PXI pass the setter, so a serial or a USB
         // address throws.
         Exception e = Assert.ThrowsAny<Exception>(() => info.SignalGeneratorAddress = "ASRL1::INSTR");
         Assert.Contains("must start with TCPIP, GPIB, or PXI", e.Message);
         Assert.ThrowsAny<Exception>(() => info.ArbGeneratorAddress = "USB0::1::INSTR");
         // An IqInputs value outside the defined members throws an ApplicationException.
         Assert.ThrowsAny<ApplicationException>(() => info.IQInputs = (IqInputs)7);
      }
   }
}
