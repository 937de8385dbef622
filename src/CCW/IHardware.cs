using System;

using System.Runtime.InteropServices;

namespace Agilent.SignalStudio.Toolkit.CCW
{
    /// <summary>
    /// The hardware interface provides access to the signal generator object.  
    /// This object is accessible from the Toolkit object's Instrument method.
    /// </summary>
    [System.Runtime.InteropServices.Guid("F9C5B138-CC77-4f03-8822-58A5B5DF37C4")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual), 
    System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface IHardware
    {
    #region SignalStudio IHardware Methods
        /// <summary>
        /// Gets the signal generator interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521025)]
        SignalGenerator SignalGenerator
        {
            // This returns the RF signal generator of the current hardware configuration.
            get;
        }

        /// <summary>
        /// Gets the arb waveform generator interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521024)]
        ArbWaveformGenerator ArbWaveformGenerator
        {
            get;
        }

        /// <summary>
        ///  This method instructs the driver to perform the supported self-test for the currently configured instrument.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521026)]
        void SelfTest();
        #endregion
    }
}
