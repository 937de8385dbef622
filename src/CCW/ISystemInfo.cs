using System;


using System.Runtime.InteropServices;

namespace Agilent.SignalStudio.Toolkit.CCW
{
    /// <summary>
    /// Contains information about a waveform player or recorder configuration
    /// </summary>
    [System.Runtime.InteropServices.Guid("5059F303-D1EB-4c0e-B0E5-6575CE714FA5")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual), 
    System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface ISystemInfo
    {
        #region Instrument Methods
        /// <summary>
        /// String containing the signal generator's address
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521024)]
        string SignalGeneratorAddress
        {
            // This is the address used for the RF signal generator of this configuration.
            get;
            set;
        }

        /// <summary>
        /// String containing the AWG's address
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521026)]
        string ArbGeneratorAddress
        {
            // This is the address used for the AWG of this configuration.
            get;
            set;
        }

        /// <summary>
        /// IqInputs value, Internal or External
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521028)]
        IqInputs IQInputs
        {
            // Internal is 0. The value picks which modulation source feeds the I/Q modulator.
            get;
            set;
        }
        #endregion
    }

}
