/*
 * Checks a Project's name, its default settings and its two kinds of saved state: named quick
 * setups kept in the data folder, and settings files written to a chosen path. Each test starts
 * from a new Project after the constructor has moved the data folder to the run's temp folder, so
 * quick setups persist for the rest of the test run but not beyond it. The round trips change a
 * few settings, save, reset with New, reopen and compare.
 */
using System;
using System.IO;
using Xunit;

namespace Agilent.SignalStudio.Toolkit.Tests
{
   public class ProjectTests
   {
      public ProjectTests()
      {
         TestSupport.Init();
      }

      [Fact]
      public void NewProjectStartsUnnamedWithThe16BitFormat()
      {
         Project project = new Project();

         Assert.Equal("", project.ProjectName);
         Assert.Equal(WaveformFileFormat.AgilentSG16Bit, project.Player.Waveform.CurrentWaveformFormat);
      }

      [Fact]
      public void QuickSetupRestoresWhatNewCleared()
      {
         Project project = new Project();
         // The ASCII source needs a real data file; the saved setup keeps its path, and reopening
         // reads the file again, which is why NumberofPoints is two afterwards.
         string data = TestSupport.WriteFile("setup.txt", "100 200\n300 400\n");
         project.Player.Hardware.SignalGenerator.Frequency = 2.5e9;
         project.Player.Hardware.SignalGenerator.ModFilter = ModFilter.BwThrough;
         ((AgilentSgInternalArb)project.Player.Hardware.ArbWaveformGenerator).SetMarkerPolarity(2, MarkerPolarity.Negative);
         project.Player.Waveform.ScaleFactor = 70;
         project.Player.Waveform.SetCurrentWaveformFormat(WaveformFileFormat.ASCII);
         ((ASCIIFormat)project.Player.Waveform.WaveformSource).DataFileName = data;

         // Saving a quick setup also names the project after it.
         project.SaveAsQuickSetup("A");
         Assert.Equal("A", project.ProjectName);
         Assert.True(project.QuickSetupExists("A"));

         // New resets each checked value to its default: 1e9 Hz, scale factor 100 and the 16-bit
         // format. The values seen after OpenQuickSetup can therefore only come from the saved
         // setup.
         project.New();
         Assert.Equal("", project.ProjectName);
         Assert.Equal(1e9, project.Player.Hardware.SignalGenerator.Frequency);
         Assert.Equal(100, project.Player.Waveform.ScaleFactor);
         Assert.Equal(WaveformFileFormat.AgilentSG16Bit, project.Player.Waveform.CurrentWaveformFormat);

         project.OpenQuickSetup("A");
         Assert.Equal("A", project.ProjectName);
         Assert.Equal(2.5e9, project.Player.Hardware.SignalGenerator.Frequency);
         Assert.Equal(ModFilter.BwThrough, project.Player.Hardware.SignalGenerator.ModFilter);
         Assert.Equal(MarkerPolarity.Negative, ((AgilentSgInternalArb)project.Player.Hardware.ArbWaveformGenerator).GetMarkerPolarity(2));
         Assert.Equal(70, project.Player.Waveform.ScaleFactor);
         ASCIIFormat source = (ASCIIFormat)project.Player.Waveform.WaveformSource;
         Assert.Equal(data, source.DataFileName);
         Assert.Equal(2, source.NumberofPoints);
      }

      [Fact]
      public void QuickSetupsAreRenamedAndDeleted()
      {
         Project project = new Project();
         project.SaveAsQuickSetup("Before");

         project.RenameQuickSetup("Before", "After");
         Assert.False(project.QuickSetupExists("Before"));
         Assert.True(project.QuickSetupExists("After"));

         project.DeleteQuickSetup("After");
         Assert.False(project.QuickSetupExists("After"));
         // Once the quick setup is deleted, opening it fails with FileNotFoundException.
         Assert.Throws<FileNotFoundException>(() => project.OpenQuickSetup("After"));
      }

      [Fact]
      public void SettingsFileRoundTrip()
      {
         Project project = new Project();
         string path = Path.Combine(TestSupport.Folder, "bench");
         project.Player.Hardware.SignalGenerator.Amplitude = -33;
         project.Player.Waveform.OversamplingRatio = 3;

         // The path is given without an extension, and the file is written to path + ".000".
         project.SaveAsSettingsFile(path);
         Assert.True(File.Exists(path + ".000"));
         project.New();
         project.OpenSettingsFile(path);

         Assert.Equal(-33, project.Player.Hardware.SignalGenerator.Amplitude);
         Assert.Equal(3, project.Player.Waveform.OversamplingRatio);
      }

      [Fact]
      public void DemoQuickSetupOpens()
      {
         Project project = new Project();

         // A demo quick setup is opened by name and sets the project name, frequency, amplitude
         // and ASCII format checked below.
         project.OpenDemoQuickSetup("Demo");

         Assert.Equal("Demo", project.ProjectName);
         Assert.Equal(2.4e9, project.Player.Hardware.SignalGenerator.Frequency);
         Assert.Equal(-20, project.Player.Hardware.SignalGenerator.Amplitude);
         Assert.Equal(WaveformFileFormat.ASCII, project.Player.Waveform.CurrentWaveformFormat);
      }
   }
}
