using System;
using Agilent.SignalStudio.Toolkit.Engine;


using System.Runtime.InteropServices;

namespace Agilent.SignalStudio.Toolkit.CCW
{
    /// <summary>
    /// The IASCIIFormat interface allows helps manage the waveform file reader object in the
    /// Agilent Signal Studio Toolkit Engine.  This interface gives access to file name and
    /// formatting information required to read an ASCII format waveform file.  When all
    /// the parameters have been as desired the waveform source can be selected using the
    /// IWaveform interface's SetCurrentWaveformFormat function.  The supported waveform 
    /// (and marker) file formats are supported in terms of the internal format they 
    /// represent.  Marker information is only available when the file format specifies the
    /// capability of storing and reading in marker information.
    /// </summary>
    [System.Runtime.InteropServices.Guid("1AA7AE08-6DBE-44f4-9D15-8969E1EBD184")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual), 
    System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface IASCIIFormat
    {
        #region SignalStudio IASCIIFormat Methods
        /// <summary>
        /// Gets the number of waveform points for the associated waveform source.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521024)]
        Int32 NumberofPoints
        {
            // Each DispId is part of the late-bound contract. Scripts calling by DispId break if a
            // number changes.
            get;
        }
        /// <summary>
        /// Gets the number of markers associated with the waveform file, or 0 if 
        /// markers are not supported.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521025)]
        Int32 NumberofMarkers
        {
            get;
        }
        /// <summary>
        /// Sets or gets the name of the I data source file, or uses a path defining the directory.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521026)]
        string DataFileName
        {
            get;
            set;
        }
        /// <summary>
        /// Sets or gets whether a second Q data source file is going to be used or not, for backwards
        /// compatibility and option capability reasons, always true.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521027)]
        Boolean UseQFile
        {
            get;
            // The summary states this is kept only for compatibility and is always true.
            set;
        }

        /// <summary>
        /// Sets or gets the name of the Q data source file.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521028)]
        string QFileName
        {
            get;
            set;
        }

        /// <summary>
        /// Sets or gets whether the route option for markers is used or not.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521029)]
        Boolean UseMarkers
        {
            get;
            set;
        }

        /// <summary>
        /// The name of the file containing marker data.  This file must have the 
        /// same number of points specified in <see cref="NumberofPoints"/> and should be
        /// the same number of bits as there are markers in the waveform.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521030)]
        string MarkerFileName
        {
            get;
            // The marker file must hold the same number of points as NumberofPoints.
            set;
        }

        /// <summary>
        /// The sample format of the ASCII file on disk.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521031)]
        ASCIIDataFormat ASCIIDataFormat
        {
            get;
            // Dec is the default (0). Hex is the only format for which ASCIIHexDataEndian applies.
            set;
        }

        /// <summary>
        /// The endianness of the file on disk.  Only Hex has endianness value, Dec does not have an endian-format and is "Unspecified" in this case.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521032)]
        ASCIIHexDataEndian ASCIIHexDataEndian
        {
            get;
            // This is only meaningful with Hex data. Decimal text has no byte order.
            set;
        }

        /// <summary>
        /// The data sample Sign format, signed (-32767..+32767)or unsigned (0..64535).
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521033)]
        ASCIIDataSignFlag ASCIIDataSignFlag
        {
            get;
            // Signed is the default (0). It selects how each text sample is mapped to a sample
            // value.
            set;
        }

        /// <summary>
        /// Sets or gets whether the I and Q data are to be swapped while reading in the waveform sample data.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521034)]
        Boolean ASCIISwapIQ
        {
            get;
            set;
        }
        #endregion
    }
}
