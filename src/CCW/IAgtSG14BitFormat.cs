using System;

using System.Runtime.InteropServices;

namespace Agilent.SignalStudio.Toolkit.CCW
{
    /// <summary>
    /// The IAgtSG14BitFormat interface allows helps manage source waveforms from file sources that are Agilent SG format with 14bit I and Q channels. 
    /// </summary>
    [System.Runtime.InteropServices.Guid("10EC35C3-1BC9-48f5-8E55-BDE0571E4E35")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual), 
    System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface IAgtSG14BitFormat
    {
        #region SignalStudio AgtSG14BitFormat Methods
        /// <summary>
        /// Gets the number of waveform points for the associated waveform source.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521024)]
        Int32 NumberofPoints
        {
            // This uses the same DispId as the other formats' point count, so it matches
            // IWaveformSource.
            get;
        }
        /// <summary>
        /// Gets the number of markers associated with the waveform file, or 0 if 
        /// markers are not supported.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521025)]
        Int32 NumberofMarkers
        {
            // This returns 0 when the file holds no markers.
            get;
        }

        /// <summary>
        /// Sets or gets the name of the I data source file
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521026)]
        string IDataFileName
        {
            get;
            set;
        }
        /// <summary>
        /// Sets or gets the name of the Q data source file
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521027)]
        string QDataFileName
        {
            get;
            // This must pair with IDataFileName and hold the same number of points.
            set;
        }
        /// <summary>
        /// Signals Big|Little Endian set to the driver.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521028)]
        Boolean BigEndian
        {
            get;
            // This selects the byte order used to read each 14-bit sample. Choosing the wrong
            // value gives garbled samples rather than an error.
            set;
        }
        #endregion
    }
}
