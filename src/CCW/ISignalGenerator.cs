using System;

using Agilent.BasebandStudio.HwSystem;

using System.Runtime.InteropServices;

namespace Agilent.SignalStudio.Toolkit.CCW
{
    // Interface to control a signal generator (RF).  Intended for testsets
    // that support a single RF signal generator, such as
    // the Agilent 8960 or 8935.
    /// <summary>
    /// The SignalGenerator interface provides control over the signal generator 
    /// in the currently configured hardware instrument.  This object is accessible
    /// from the Hardware object's SignalGenerator property.
    /// </summary>
    [System.Runtime.InteropServices.Guid("97149003-A602-4dba-BDDB-DC65AA853006")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual), 
    System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface ISignalGenerator
    {
        #region SignalStudio SignalGenerator Methods
        /// <summary>
        /// A string containing the hardware address in SICL/VISA address format.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521024)]
        string Address
        {
            // This is read-only. The address comes from the system configuration.
            get;
        }

        /// <summary>
        /// Turns the signal generator RF output on or off.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521025)]
        Boolean RfOutputEnabled
        {
            get;
            // This switches the RF output independently of the modulation state.
            set;
        }

        /// <summary>
        /// Turns signal generator modulation on or off, not to be confused with the property
        ///IQEnabled. 
        /// This property may be used to turn modulation on/off without affecting the IQ modulation 
        /// setting.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521026)]
        Boolean RfModulationEnabled
        {
            get;
            // This is separate from IQEnabled. Turning modulation off leaves the I/Q setting as it
            // was.
            set;
        }

        /// <summary>
        /// The carrier frequency of the signal generator (Hz).
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521027)]
        double Frequency
        {
            get;
            // The value is in hertz.
            set;
        }

        /// <summary>
        /// An offset value that can be added to the carrier frequency (Hz).
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521028)]
        double FrequencyOffset
        {
            get;
            // The value is in hertz and is added to Frequency.
            set;
        }

        /// <summary>
        /// The output power level of the signal generator (dBm).  This property is affected 
        /// by the value set by the IQModulationAttenuation property.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521029)]
        double Amplitude
        {
            get;
            // The value is in dBm, and it interacts with IQModulationAttenuation.
            set;
        }

        /// <summary>
        /// An offset value that can be added to the amplitude (dBm).
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521030)]
        double AmplitudeOffset
        {
            get;
            // The value is in dB and is added to Amplitude.
            set;
        }

        /// <summary>
        /// Enables the signal generator's automatic leveling control, or holds
        /// the current power level.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521031)]
        Boolean AlcEnabled
        {
            get;
            // False holds the present power level instead of leveling it.
            set;
        }

        /// <summary>
        /// Sets the automatic level control input value.  This value
        /// is applied instead of the signal generator's power level when
        /// the automatic leveling control is enabled.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521032)]
        double AlcLevel
        {
            get;
            // This is used in place of the power level while the ALC is enabled.
            set;
        }

        /// <summary>
        /// Sets the bandwidth for the ALC control loop.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521033)]
        AlcLoopBandwidth AlcLoopBandwidth
        {
            get;
            // BwAuto (0) lets the instrument choose the loop bandwidth.
            set;
        }

        /// <summary>
        /// Attenuation level of the non-I/Q modulation path in the signal generator.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521034)]
        double Attenuation
        {
            get;
            // This applies only to the non-I/Q path.
            set;
        }

        /// <summary>
        /// Allows the non-I/Q modulation attenuator value to be held at the
        /// current value when changes are made to the signal generator's
        /// level controls.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521035)]
        Boolean AttenHoldEnabled
        {
            get;
            // When true, level changes leave this attenuator at its present value.
            set;
        }

        /// <summary>
        /// Selects automatic or manual power level search mode. 
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521036)]
        PowerSearchMode PowerSearchMode
        {
            get;
            // Auto is 0 and is the default.
            set;
        }

        /// <summary>
        /// Sets the power search reference for the power search to search for: Mod or the Fixed value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521037)]
        PowerSearchReference PowerSearchReference
        {
            get;
            // Mod searches using the modulated signal. Fixed searches using a fixed reference.
            set;
        }

        /// <summary>
        /// Gets whether Normal or Minimum Power is used during power search.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521038)]
        RFDuringPowerSearch RfDuringPowerSearch
        {
            get;
            // This selects whether RF stays at normal power or drops to minimum while the search
            // runs.
            set;
        }

        /// <summary>
        /// Attenuation level of the I/Q modulation path (a.k.a. I/Q modulation attenuation). 
        /// This property is affected by the value set by the Amplitude property and it affects 
        /// the output power level of the signal generator.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521039)]
        double IQModulationAttenuation
        {
            get;
            // This changes the output power together with Amplitude.
            set;
        }

        /// <summary>
        /// Selects between a 40 MHz I/Q modulation filter or a filter bypass to set the external
        /// bandwidth for analog modulation in the signal generator.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521040)]
        ModFilter ModFilter
        {
            get;
            // Bw40MHz is 0 and is the default. BwThrough bypasses the filter.
            set;
        }

        /// <summary>
        /// Turns I/Q modulation on or off.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521041)]
        Boolean IQEnabled
        {
            get;
            // This is independent of RfModulationEnabled.
            set;
        }

        /// <summary>
        /// Selects whether the internal I or an external I and Q modulation source is
        /// routed to the I/Q modulator.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521042)]
        IqInputs IqInputs
        {
            // This is read-only here. It is set through ISystemInfo.IQInputs.
            get;
        }

        /// <summary>
        /// Turns the I/Q modulation impairment adjustments in the signal generator
        /// on or off.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521043)]
        Boolean IqAdjustmentsEnabled
        {
            get;
            // IOffset, QOffset and the skews take effect only while this is true.
            set;
        }

        /// <summary>
        /// Sets the I "gain" adjustment value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521044)]
        double IOffset
        {
            get;
            // This takes effect only with IqAdjustmentsEnabled.
            set;
        }

        /// <summary>
        /// Sets the Q "gain" adjustment value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521045)]
        double QOffset
        {
            get;
            // This takes effect only with IqAdjustmentsEnabled.
            set;
        }

        /// <summary>
        /// Sets the quadrature skew adjustment, the orthogoality between I and Q axes.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521046)]
        double QuadratureSkew
        {
            get;
            set;
        }

        /// <summary>
        /// Sets the I &amp; Q skew adjustment (delay skew).
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521047)]
        double IQSkew
        {
            get;
            set;
        }

        /// <summary>
        /// Tests the I/O between the host computer and the test equipment
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521048)]
        void TestIO();

        /// <summary>
        /// Performs a power search using the settings made in the PowerSearchMode, PowerSearchReference,
        /// and RfDuringPowerSearch on the signal generator. 
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521049)]
        void PowerSearch();

        /// <summary>
        /// Sends an SCPI command to the test equipment
        /// </summary>
        /// <param name="command">
        /// String to send to the instrument, including
        /// the appropriate SCPI terminators and alignment bits.
        /// </param>
        [System.Runtime.InteropServices.DispId(1627521050)]
        void SCPICommand(string command);

        /// <summary>
        /// Sends an SCPI query to the test equipment
        /// </summary>
        /// <param name="query">
        /// string to send to the instrument, including
        /// the appropriate SCPI terminators and alignment bits.
        /// </param>
        /// <returns>
        /// string received from the instrument in response
        /// to executing the query.  Note that the returned string 
        /// is an SCPI definite block, and may be in hex or binary
        /// format.
        /// </returns>
        [System.Runtime.InteropServices.DispId(1627521051)]
        string SCPIQuery(string query);

        // Called to clear all driver or physical instrument settings to their
        // default states but *not* cause the instrument to re-adjust itself,
        // such as would happen from an instrument preset or calibration.
        // This method not intended for use by end users, but rather by 
        // ToolKit when setting up drivers of various kinds.  The behavior of
        // RestoreDefaults() will vary depending on the driver being controlled,
        // and may consist of: restoring registry based settings (e.g. the driver
        // may suppress certain error popups), resetting the instrument parser,
        // or setting internal driver settings to default vaules.
        [System.Runtime.InteropServices.DispId(1627521052)]
        void RestoreDefaults();

        // Called when a driver should disable remote control over the instrument
        // if possible and place it in local/front panel control mode.  This method
        // does not typically consist of sending an SCPI LOCAL command, since we do
        // not normally want to allow users of the driver to regain local control of
        // the instrument;  rather local/remote control is typically turned off 
        // by simply not sending any further SCPI commands on the bus.
        [System.Runtime.InteropServices.DispId(1627521053)]
        void Local();

        // Called when a driver should preset the instrument.  If the instrument 
        // has no preset, it should be left to its factory reset state.
        [System.Runtime.InteropServices.DispId(1627521054)]
        void Preset();

        // Called to update the driver to match any state changes made 
        // at the physical instrument.
        [System.Runtime.InteropServices.DispId(1627521055)]
        void UpdateToInst();

        // Called to update state changes made to the driver to be pushed out
        // to the physical instrument.  1:1 corresponds to many of the ISgPlayerAPI2
        // setter methods that call into CCW version of interfaces.
        [System.Runtime.InteropServices.DispId(1627521056)]
        void UpdateFromInst();

        /// <summary>
        /// This function does the supported DC calibration that may be supported.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521057)]
        void DCCal();

        /// <summary>
        /// Allows driver to select Automatic or Manual control of I/Q Modulation Attenuation if supported. 
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521058)]
        Boolean IQModulationAttenuationAuto
        {
            get;
            set;
        }
        #endregion
    }
}
