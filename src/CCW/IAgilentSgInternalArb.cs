using System;

using System.Runtime.InteropServices;

namespace Agilent.SignalStudio.Toolkit.CCW
{
    /// <summary>
    /// The IAgilentSgInternalArb interface provides ability to control the Agilent Signal Generator instrument's internal arbitrary waveform generation.
    /// Ensure that the Agilent Signal Generator's license and specific option sets. 
    /// </summary>
    [System.Runtime.InteropServices.Guid("53F8562E-B064-4c0b-9E39-2245B471F1AD")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual), 
    System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface IAgilentSgInternalArb
    {
        #region SignalStudio ArbWaveformGenerator Methods
        /// <summary>
        /// A string containing the hardware address in the SICL/VISA address format.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521024)]
        string Address
        {
            // This is read-only here. The address comes from the current system configuration.
            get;
        }
        /// <summary>
        /// This property gets and sets the sample clock of the signal generator instrument
        /// when its <see cref="SampleClockSource"/> is set to Internal.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521025)]
        double SampleClock
        {
            get;
            // This only takes effect while SampleClockSource is Internal. With an external clock
            // the instrument ignores it.
            set;
        }

        /// <summary>
        /// This propery gets and sets the SampleClockSource value to determine the source 
        /// of the sample clock on the signal generator instrument.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521026)]
        SampleClockSource SampleClockSource
        {
            get;
            // Internal is 0 and is the default.
            set;
        }

        /// <summary>
        /// This method provides diagnostic information regarding the connection of the
        /// signal generator instrument.  This function will throw an exception if the 
        /// connection failed.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521028)]
        void TestIO();
        /// <summary>
        /// This method sends a SCPI command string to the signal generator instrument.
        /// </summary>
        /// <param name="command">String containing the SCPI command to send to the 
        /// instrument, including the SCPI terminator.</param>
        [System.Runtime.InteropServices.DispId(1627521029)]
        void SCPICommand(string command);
        /// <summary>
        /// This method sends a SCPI command string to the signal generator instrument.
        /// </summary>
        /// <param name="query">String containing the SCPI command to send to the 
        /// instrument, including the SCPI terminator.</param>
        /// <returns>String returned from the instrument upon executing the SCPI query. </returns>
        [System.Runtime.InteropServices.DispId(1627521030)]
        string SCPIQuery(string query);

        /// <summary>
        /// Signals restore defaults to the driver.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521031)]
        void RestoreDefaults();
        /// <summary>
        /// Runtime scaling is used to scale the waveform samples vs the I/Q modulation
        /// attenunation.  This means that rather than using the 
        /// <see cref="IIqArbGenerator.IQModulationAttenuation"/> property to adjust the 
        /// power level of the waveform, this property can be used to scale the waveform
        /// and achieve the same result.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521032)]
        double RuntimeScaling
        {
            get;
            // This scales the samples instead of changing IQModulationAttenuation, so it gives the
            // same power change without touching the attenuator.
            set;
        }
        /// <summary>
        /// This property gets and sets the marker output routing choice for the Alternate
        /// Amplitude Input.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521033)]
        MarkerRouting MarkerRoutingAltAmp
        {
            get;
            // MarkerRouting.None (0) disconnects the Alternate Amplitude input from every marker.
            set;
        }
        /// <summary>
        /// This property gets and sets the marker output routing choice for the ALC Hold.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521034)]
        MarkerRouting MarkerRoutingAlcHold
        {
            get;
            // This routes one of M1 to M4 to ALC hold, or None to disable it.
            set;
        }
        /// <summary>
        /// This property gets and sets the marker output routing choice for the Pulse.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521035)]
        MarkerRouting MarkerRoutingPulse
        {
            get;
            // This routes one of M1 to M4 to the pulse input, or None to disable it.
            set;
        }
        /// <summary>
        /// This method gets the marker polarity setting of the Marker indicated by the values
        /// +1, +2, +3, or +4.
        /// </summary>
        /// <param name="markerIndex">+1, +2, +3, +4 value.</param>
        /// <returns>Marker polarity</returns>
        [System.Runtime.InteropServices.DispId(1627521036)]
        MarkerPolarity GetMarkerPolarity(int markerIndex);
        /// <summary>
        /// This method sets the marker polarity setting of the Marker indicated by the values
        /// +1, +2, +3, or +4 to the passed in MarkerPolarity value.
        /// </summary>
        /// <param name="markerIndex">+1, +2, +3, +4 value.</param>
        /// <param name="polarity">Polarity value to pass in to driver to apply to the indicated
        /// Marker.</param>
        [System.Runtime.InteropServices.DispId(1627521037)]
        void SetMarkerPolarity(int markerIndex, MarkerPolarity polarity);
        #endregion
    }
}
