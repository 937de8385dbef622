using System;

using System.Runtime.InteropServices;

namespace Agilent.SignalStudio.Toolkit.CCW
{
    /// <summary>
    /// The IAgtSG16BitFormat interface allows helps manage source waveforms from file sources that are Agilent SG format with 16bit I and Q channels. 
    /// </summary>
    [System.Runtime.InteropServices.Guid("F3189C0C-7AC3-4cbc-B6E8-7662AE0FB86D")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual), 
    System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface IAgtSG16BitFormat
    {
        #region SignalStudio AgtSG16BitFormat Methods
        /// <summary>
        /// Gets the number of waveform points for the associated waveform source.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521024)]
        Int32 NumberofPoints
        {
            // This matches the IWaveformSource DispId for the point count.
            get;
        }
        /// <summary>
        /// Gets the number of markers associated with the waveform file, or 0 if 
        /// markers are not supported.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521025)]
        Int32 NumberofMarkers
        {
            // This returns 0 when markers are not supported.
            get;
        }
        /// <summary>
        /// Sets or gets the name of the I data source file
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521026)]
        string DataFileName
        {
            get;
            set;
        }

        /// <summary>
        /// Sets or gets the name of the file containing marker data.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521027)]
        string MarkerFileName
        {
            get;
            // A separate marker file is read only when UseMarkers is true.
            set;
        }

        /// <summary>
        /// Sets or gets whether to use the marker data in the waveform file or not.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521028)]
        Boolean UseMarkers
        {
            get;
            // When false, any marker data is ignored even if MarkerFileName is set.
            set;
        }
        /// <summary>
        /// Sets or gets Big|Little Endian data sample format.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521029)]
        Boolean BigEndian
        {
            get;
            // This selects the byte order used to read each 16-bit sample.
            set;
        }
        #endregion
    }
}
