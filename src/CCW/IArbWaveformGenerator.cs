using System;

using System.Runtime.InteropServices;

namespace Agilent.SignalStudio.Toolkit.CCW
{
    // Interface to control an arbitary waveform generator (AWG).  Intended for testsets
    // that support a single AWG, such as the Agilent 8960 or 8935.
    /// <summary>
    /// abstract from system-level arbitrary waveform generation.
    /// </summary>
    [System.Runtime.InteropServices.Guid("023C8C9D-E62C-4c70-B49E-F026AFD520ED")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual), 
    System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface IArbWaveformGenerator
    {
        // A string containing the hardware address in SICL/VISA address format.
        [System.Runtime.InteropServices.DispId(1627521024)]
        string Address
        {
            // This is read-only. The address comes from the configured system.
            get;
        }

        // The sample clock (Hz) when using the internal clock source
        [System.Runtime.InteropServices.DispId(1627521025)]
        double SampleClock
        {
            get;
            // The value is in hertz, and it is only used with the internal clock source.
            set;
        }

        // Selects between internal or external clock source for the AWG
        [System.Runtime.InteropServices.DispId(1627521026)]
        SampleClockSource SampleClockSource
        {
            get;
            // Internal is 0 and is the default.
            set;
        }
        // Provides diagnostic information regarding connection to test
        // equipment, throws an exception if connection failed
        [System.Runtime.InteropServices.DispId(1627521028)]
        void TestIO();

        // Sends an SCPI command to the test equipment
        // command = string to send to the instrument, including
        //   the appropriate SCPI terminators and alignment bits.
        [System.Runtime.InteropServices.DispId(1627521029)]
        void SCPICommand(string command);

        // Sends an SCPI query to the test equipment
        // query = string to send to the instrument, including
        //   the appropriate SCPI terminators and alignment bits.
        // Returns = string received from the instrument in response
        //   to executing the query.  Note that the returned string 
        //   is an SCPI definite block, and may be in hex or binary
        //   format.
        [System.Runtime.InteropServices.DispId(1627521030)]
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
        [System.Runtime.InteropServices.DispId(1627521031)]
        void RestoreDefaults();

        // Called when a driver should disable remote control over the instrument
        // if possible and place it in local/front panel control mode.  This method
        // does not typically consist of sending an SCPI LOCAL command, since we do
        // not normally want to allow users of the driver to regain local control of
        // the instrument;  rather local/remote control is typically turned off 
        // by simply not sending any further SCPI commands on the bus.
        [System.Runtime.InteropServices.DispId(1627521032)]
        void Local();

        // Called when a driver should preset the instrument.  If the instrument 
        // has no preset, it should be left to its factory reset state.
        [System.Runtime.InteropServices.DispId(1627521033)]
        void Preset();

        // Called to update the driver to match any state changes made 
        // at the physical instrument.
        [System.Runtime.InteropServices.DispId(1627521034)]
        void UpdateToInst();

        // Called to update state changes made to the driver to be pushed out
        // to the physical instrument.  1:1 corresponds to many of the ISgPlayerAPI2
        // setter methods that call into CCW version of interfaces.
        [System.Runtime.InteropServices.DispId(1627521035)]
        void UpdateFromInst();
    }
}
