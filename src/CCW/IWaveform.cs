using System;


using System.Runtime.InteropServices;

namespace Agilent.SignalStudio.Toolkit.CCW
{

    /// <summary>
    /// The IWaveform interface provides direct access to properties in the Toolkit Engine
    /// for the waveform properties:  scalefactor, actual filename, mirrorspectrum, 
    /// autoscale and real time update.
    /// </summary>
    [System.Runtime.InteropServices.Guid("0FDBEF9D-D09F-4f34-9720-803C9A20AFC8")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual), 
    System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface IWaveform
    {
        #region SignalStudio Waveform Methods

       

        /// <summary>
        /// Gets or sets the download file name if downloaing in per frame basis to AWG 
        /// internal frame, use of the .WFM extension if the file rather than the
        /// pointer file is desirable, default is the stem of the current
        /// download waveform file
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521024)]
        String ArbDestinitionFileName
        {
            get;
            // This defaults to the stem of the current download file. Use a .WFM extension to
            // target the file rather than the pointer file.
            set;
        }

        /// <summary>
        /// Returns an IWaveformSource object which gives access to the selected file format's
        /// reader interface to determine number of points and availability of markers for the
        /// choosen source waveform.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521025)]
        IWaveformSource WaveformSource
        {
            // The object returned depends on the last SetCurrentWaveformFormat call. It exposes
            // only the point and marker counts.
            get;
        }
        /// <summary>
        /// Sets or gets the waveform scale factor number. 
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521026)]
        double ScaleFactor { get; set; }

        /// <summary>
        /// Sets or gets whether the signal is to be mirrored in the spectrum.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521027)]
        Boolean MirrorSpectrum
        {
            get;
            set;
        }

        /// <summary>
        /// Sets or gets whether the waveform scale factor should be automatically calculated or not.
        /// If autoscale is chosen, the driver will suggest the resulting scale factor in the bb hardware system's 
        /// qusai-static property ActualWaveformScaleFactor
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521028)]
        Boolean AutoScaleEnabled
        {
            get;
            // When true, ScaleFactor is calculated by the driver instead of being taken as set.
            set;
        }

        /// <summary>
        /// Returns the value of the file format enumeration chosen for the waveform source that was
        /// most recently specified by a call to the IWaveform2::SetCurrentWaveformFormat method.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521031)]
        WaveformFileFormat CurrentWaveformFormat
        {
            // This reports the format set by the most recent SetCurrentWaveformFormat call.
            get;
        }

        /// <summary>
        /// Sets the current downloading waveform file format of an aks a set of source waveform file and optional WaveformPointerFile
        /// reader instance for later access using the IWaveform::WaveformSource property.
        /// </summary>
        /// <param name="format">WaveformFileFormat</param>
        [System.Runtime.InteropServices.DispId(1627521032)]
        void SetCurrentWaveformFormat(WaveformFileFormat format);

        /// <summary>
        /// Aks to restore default waveform values, including current downloadable waveform to file with 16bit format, clearing the header, etc.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521033)]
        void RestoreDefaults();

        /// <summary>
        /// Sets of gets the "Waveform Sample Rate" of the original input waveform file.  
        /// This value is used when partitioning waveforms for hardware playback and is
        /// set by the driver whenever a waveform source's properties change.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521035)]
        double OriginalWaveformSampleRate
        {
            get;
            // Partitioning for playback uses this rate. The driver overwrites it whenever the
            // source properties change.
            set;
        }
        #endregion
    }
}
