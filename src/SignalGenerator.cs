namespace Agilent.SignalStudio.Toolkit
{
   using System;
   using System.Linq;
   using Agilent.SignalStudio.Toolkit.CCW;
   using Agilent.SignalStudio.Toolkit.Engine;
   using Agilent.SignalStudio.HwSystem;
   using System.Runtime.InteropServices;

   /// <summary>
   /// Represents a signal generator.
   /// </summary>
   [ClassInterface(ClassInterfaceType.None)]
   [Guid("BF68D59D-A374-427B-8ADE-0B573DFB045A")]
   public class SignalGenerator : ISignalGenerator
   {
      /// <summary>
      /// Every member of this class forwards to this object, so the wrapper keeps no state of its
      /// own and every read reflects what the wrapped object currently holds.
      /// </summary>
      private AppSG _sg;
      /// <summary>
      /// Internal so that COM clients cannot create one directly; instances are handed out by the
      /// toolkit with an existing generator model.
      /// </summary>
      internal SignalGenerator(AppSG sg)
      {
         _sg = sg;
      }

      /// <summary>
      /// Address of the signal generator used by the ToolKit object.
      /// </summary>
      public string Address { get { return _sg.Address; } }


      /// <summary>
      /// True if the RF Output is enabled on the signal generator
      /// </summary>
      public bool RfOutputEnabled
      {
         get { return _sg.RfState; }
         set { _sg.RfState = value; }
      }

      /// <summary>
      /// True if the RF Modulation is enabled on the signal generator
      /// </summary>
      public bool RfModulationEnabled
      {
         get { return _sg.ModState; }
         set { _sg.ModState = value; }
      }

      /// <summary>
      /// Center frequency setting, in Hz.
      /// </summary>
      public double Frequency
      {
         get { return _sg.Freq; }
         set { _sg.Freq = value; }
      }

      /// <summary>
      /// Frequency offset, in Hz.
      /// </summary>
      public double FrequencyOffset
      {
         get { return _sg.FreqOffset; }
         set { _sg.FreqOffset = value; }
      }

      /// <summary>
      /// Amplitude setting, in dBm.
      /// </summary>
      public double Amplitude
      {
         get { return _sg.Ampl; }
         set { _sg.Ampl = value; }
      }

      /// <summary>
      /// Amplitude offset, in dB.
      /// </summary>
      public double AmplitudeOffset
      {
         get { return _sg.AmplOffset; }
         set { _sg.AmplOffset = value; }
      }

      /// <summary>
      /// True if ALC is enabled, false if disabled
      /// </summary>
      public bool AlcEnabled
      {
         get { return _sg.AlcState; }
         set { _sg.AlcState = value; }
      }

      /// <summary>
      /// ALC level
      /// </summary>
      public double AlcLevel
      {
         get { return _sg.AlcLevel; }
         set { _sg.AlcLevel = value; }
      }

      /// <summary>
      /// Alc loop bandwidth
      /// </summary>
      public AlcLoopBandwidth AlcLoopBandwidth
      {
         get
         {
            // Values this wrapper does not know fall back to BwAuto rather than throwing, so a
            // read never fails even if the wrapped enum gains members.
            switch (_sg.AlcBwEnumVal)
            {
               case AppSG.AlcBwEnum.BwAuto:
                  return AlcLoopBandwidth.BwAuto;
               case AppSG.AlcBwEnum.Bw100Hz:
                  return AlcLoopBandwidth.Bw100Hz;
               case AppSG.AlcBwEnum.Bw1kHz:
                  return AlcLoopBandwidth.Bw1kHz;
               case AppSG.AlcBwEnum.Bw10kHz:
                  return AlcLoopBandwidth.Bw10kHz;
               case AppSG.AlcBwEnum.Bw100kHz:
                  return AlcLoopBandwidth.Bw100kHz;
               default:
                  return AlcLoopBandwidth.BwAuto;
            }
         }
         // Unlike the getter, the setter rejects unknown values, so a COM client passing a raw
         // integer outside the enum gets an exception instead of a silent default.
         set
         {
            switch (value)
            {
               case AlcLoopBandwidth.BwAuto:
                  _sg.AlcBwEnumVal = AppSG.AlcBwEnum.BwAuto;
                  break;
               case AlcLoopBandwidth.Bw100Hz:
                  _sg.AlcBwEnumVal = AppSG.AlcBwEnum.Bw100Hz;
                  break;
               case AlcLoopBandwidth.Bw1kHz:
                  _sg.AlcBwEnumVal = AppSG.AlcBwEnum.Bw1kHz;
                  break;
               case AlcLoopBandwidth.Bw10kHz:
                  _sg.AlcBwEnumVal = AppSG.AlcBwEnum.Bw10kHz;
                  break;
               case AlcLoopBandwidth.Bw100kHz:
                  _sg.AlcBwEnumVal = AppSG.AlcBwEnum.Bw100kHz;
                  break;
               default:
                  throw new InvalidEnumerationValueException("Alc loop bandwidth");
            }
         }
      }

      /// <summary>
      /// Attenuation M9381, in dB. 0 through 51 dB in 1 dB steps
      /// </summary>
      public double Attenuation
      {
         get { return _sg.Atten; }
         set { _sg.Atten = value; }
      }

      /// <summary>
      /// Attenuation hold, true if enabled
      /// </summary>
      public bool AttenHoldEnabled
      {
         get { return _sg.AttenHold; }
         set { _sg.AttenHold = value; }
      }

      /// <summary>
      /// Power search mode
      /// </summary>
      public PowerSearchMode PowerSearchMode
      {
         get
         {
            // Unknown power search modes read back as Auto, matching the default of the bandwidth
            // getter above.
            switch (_sg.PSModeEnumVal)
            {
               case AppSG.PsModeEnum.Auto:
                  return PowerSearchMode.Auto;
               case AppSG.PsModeEnum.Manual:
                  return PowerSearchMode.Manual;
               default:
                  return PowerSearchMode.Auto;
            }
         }
         // Only Auto and Manual are accepted; any other integer from a COM caller throws.
         set
         {
            switch (value)
            {
               case PowerSearchMode.Auto:
                  _sg.PSModeEnumVal = AppSG.PsModeEnum.Auto;
                  break;
               case PowerSearchMode.Manual:
                  _sg.PSModeEnumVal = AppSG.PsModeEnum.Manual;
                  break;
               default:
                  throw new InvalidEnumerationValueException("Power search mode");
            }
         }
      }

      /// <summary>
      /// Power search reference
      /// </summary>
      public PowerSearchReference PowerSearchReference
      {
         get
         {
            // The fallback here is Mod, not the first case listed, so an unmapped reference reads
            // as Mod.
            switch (_sg.PSRefEnumVal)
            {
               case AppSG.PsRefEnum.Fixed:
                  return PowerSearchReference.Fixed;
               case AppSG.PsRefEnum.Mod:
                  return PowerSearchReference.Mod;
               default:
                  return PowerSearchReference.Mod;
            }
         }
         // Any value other than Mod or Fixed throws rather than being ignored.
         set
         {
            switch (value)
            {
               case PowerSearchReference.Mod:
                  _sg.PSRefEnumVal = AppSG.PsRefEnum.Mod;
                  break;
               case PowerSearchReference.Fixed:
                  _sg.PSRefEnumVal = AppSG.PsRefEnum.Fixed;
                  break;
               default:
                  throw new InvalidEnumerationValueException("power search reference");
            }
         }
      }

      /// <summary>
      /// Power Search RF
      /// </summary>
      public RFDuringPowerSearch RfDuringPowerSearch
      {
         get
         {
            // Unknown values read back as Normal.
            switch (_sg.PSRfEnumVal)
            {
               case AppSG.PsRfEnum.Normal:
                  return RFDuringPowerSearch.Normal;
               case AppSG.PsRfEnum.Minimum:
                  return RFDuringPowerSearch.Minimum;
               default:
                  return RFDuringPowerSearch.Normal;
            }
         }
         // Only Normal and Minimum are accepted; anything else throws.
         set
         {
            switch (value)
            {
               case RFDuringPowerSearch.Normal:
                  _sg.PSRfEnumVal = AppSG.PsRfEnum.Normal;
                  break;
               case RFDuringPowerSearch.Minimum:
                  _sg.PSRfEnumVal = AppSG.PsRfEnum.Minimum;
                  break;
               default:
                  throw new InvalidEnumerationValueException("RF during power search");
            }
         }
      }


      /// <summary>
      /// IQ modulation attenuation. True if Auto
      /// </summary>
      public bool IQModulationAttenuationAuto
      {
         get { return _sg.IqModAttenAuto; }
         set { _sg.IqModAttenAuto = value; }
      }

      /// <summary>
      /// The IQ modulation attenuation, in dB.
      /// </summary>
      public double IQModulationAttenuation
      {
         get { return _sg.IqModAtten; }
         set { _sg.IqModAtten = value; }
      }

      /// <summary>
      /// Modulation filter
      /// </summary>
      public ModFilter ModFilter
      {
         get
         {
            // Unknown filter values read back as the 40 MHz filter.
            switch (_sg.IQModFilterEnumVal)
            {
               case AppSG.IQModFilterEnum.Bw40MHz:
                  return ModFilter.Bw40MHz;
               case AppSG.IQModFilterEnum.BwThrough:
                  return ModFilter.BwThrough;
               default:
                  return ModFilter.Bw40MHz;
            }
         }
         // Only the 40 MHz filter and the through path are accepted; anything else throws.
         set
         {
            switch (value)
            {
               case ModFilter.Bw40MHz:
                  _sg.IQModFilterEnumVal = AppSG.IQModFilterEnum.Bw40MHz;
                  break;
               case ModFilter.BwThrough:
                  _sg.IQModFilterEnumVal = AppSG.IQModFilterEnum.BwThrough;
                  break;
               default:
                  throw new InvalidEnumerationValueException("Mod filter");
            }
         }
      }

      /// <summary>
      /// Enable or disables IQ modulation.
      /// </summary>
      public bool IQEnabled
      {
         get { return _sg.IQState; }
         set { _sg.IQState = value; }
      }

      /// <summary>
      /// The IQ input setting reads directly from the signal generator.
      /// </summary>
      public IqInputs IqInputs
      {
         // Read-only here; the IQ input type is chosen through SystemInfo when the system is
         // configured, not on the generator wrapper.
         get
         {
            // Unknown input values read back as Internal.
            switch (_sg.IQInputsEnumVal)
            {
               case AppSG.IQInputsEnum.Internal:
                  return IqInputs.Internal;
               case AppSG.IQInputsEnum.External:
                  return IqInputs.External;
               case AppSG.IQInputsEnum.ExternalWideband:
                  return IqInputs.ExternalWideband;
               default:
                  return IqInputs.Internal;
            }
         }
      }

      /// <summary>
      /// When true the software adjusts the waveform settings taking into account the IQ settings. The following values
      /// will be adjusted:
      /// 
      /// IOffset
      /// QOffset
      /// IQSkew
      /// QuadratureSkew
      /// 
      /// These settings are atomically sent to the signal generator just before a waveform is played.  If this were not 
      /// the case it could degrade the signal because the software would need to change IFFT modes during download which
      /// would cause an undesired transition.
      /// </summary>
      public bool IqAdjustmentsEnabled
      {
         get { return _sg.IQAdj; }
         set { _sg.IQAdj = value; }
      }

      /// <summary>
      /// Software controlled IQ adjustment for IOffset. The values of the Model IOffset will always reflect the value
      /// written to the signal generator.  When the IqAdjustmentEnabled is true these settings are overriden.  The getter 
      /// in this case will return the effective value, which is the combination true value of IOffset plus the adjustments
      /// and the setter will set the actual true IOffset setting such that the effective value is correct.  Subsequently
      /// these settings will be padded and applied to the device under test.
      /// </summary>
      public double IOffset
      {
         // With IQ adjustments enabled, the value read here is the effective value including
         // adjustments, so reading it and writing the same number back is meant to leave the
         // effective value unchanged.
         get { return _sg.IOffset; }
         set { _sg.IOffset = value; }
      }

      /// <summary>
      /// Software controlled IQ adjustment for QOffset. The values of the Model IOffset will always reflect the value
      /// written to the signal generator.  When the IqAdjustmentEnabled is true these settings are overriden.  The getter 
      /// in this case will return the effective value, which is the combination true value of QOffset plus the adjustments
      /// and the setter will set the actual true QIOffset setting such that the effective value is correct.  Subsequently
      /// these settings will be padded and applied to the device under test.
      /// </summary>
      public double QOffset
      {
         get { return _sg.QOffset; }
         set { _sg.QOffset = value; }
      }

      /// <summary>
      /// Software controlled IQ adjustment for IQSkew. The values of the Model IOffset will always reflect the value
      /// written to the signal generator.  When the IqAdjustmentEnabled is true these settings are overriden.  The getter 
      /// in this case will return the effective value, which is the combination true value of IQSkew plus the adjustments
      /// and the setter will set the actual true IQSkew setting such that the effective value is correct.  Subsequently
      /// these settings will be padded and applied to the device under test.
      /// </summary>
      public double IQSkew
      {
         get { return _sg.IQSkew; }
         set { _sg.IQSkew = value; }
      }

      /// <summary>
      /// Software controlled IQ adjustment for QuadratureSkew. The values of the Model IOffset will always reflect the value
      /// written to the signal generator.  When the IqAdjustmentEnabled is true these settings are overriden.  The getter 
      /// in this case will return the effective value, which is the combination true value of QuadratureSkew plus the adjustments
      /// and the setter will set the actual true QuadratureSkew setting such that the effective value is correct.  Subsequently
      /// these settings will be padded and applied to the device under test.
      /// </summary>
      public double QuadratureSkew
      {
         get { return _sg.QuadSkew; }
         set { _sg.QuadSkew = value; }
      }

      /// <summary>
      /// Attempt to communicate with the signal generator.
      /// </summary>
      public void TestIO()
      {
         _sg.TestIO();
      }

      /// <summary>
      /// Executes power search on the signal generator
      /// </summary>
      public void PowerSearch()
      {
         _sg.DoPowerSearch();
      }

      /// <summary>
      /// Sends a command to the signal generator
      /// </summary>
      /// <param name="command">Command to send</param>
      public void SCPICommand(string command)
      {
         // The command string is passed through unchanged; no checking or escaping is done at this
         // layer.
         _sg.SendSCPI(command);
      }

      /// <summary>
      /// Sends a query to the signal generator
      /// </summary>
      /// <param name="query">Query to send</param>
      /// <returns>The return value</returns>
      public string SCPIQuery(string query)
      {
         // The reply is returned exactly as the wrapped object hands it back.
         return _sg.Query(query);
      }

      /// <summary>
      /// Restores the software to its initial state.  This method does not preset any instrument.
      /// </summary>
      public void RestoreDefaults() { _sg.ResetSettings(); }

      /// <summary>
      /// Turns the Local Lockout off.
      /// </summary>
      public void Local() { _sg.Local(); }

      /// <summary>
      /// Sends a preset to the signal generator
      /// </summary>
      public void Preset() { _sg.Preset(); }

      /// <summary>
      /// Updates the instrument with the model's data
      /// </summary>
      public void UpdateToInst() { _sg.SyncDown(); }

      /// <summary>
      /// Updates the model's data with the instrument
      /// </summary>
      public void UpdateFromInst() { _sg.SyncUp(); }

      /// <summary>
      /// Performs a DC cal on the signal generator.
      /// </summary>
      public void DCCal() { _sg.DCCal(); }

   }
}
