using System;

using System.Runtime.InteropServices;

namespace Agilent.SignalStudio.Toolkit.CCW
{
    /// <summary>
    /// The toolkit interface provides access to the toolkit player (this object, also referred to as ECS), 
    /// the hardware and waveform object, and provides actions to load waveform 
    /// waveforms into the AWG, start and stop the waveform.
    /// </summary>
    [System.Runtime.InteropServices.Guid("AE5F22AE-5F8E-4d74-990C-071894A50570")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual), 
    System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface IToolKit
    {
        #region IToolKit Members
        /// <summary>
        /// Indicates whether to automatically perform DAC selection and filter location based on waveform properties.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521024)]
        bool RealTimeUpdate { get;set;}

        /// <summary>
        /// Accesses the Hardware class object from the toolket interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521025)]
        Hardware Hardware { get; }


        /// <summary>
        /// Accesses the Waveform class object from the toolket interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521026)]
        Waveform Waveform { get; }

        /// <summary>
        /// Causes the toolkit to turn on or play the waveform defined in the current job object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521027)]
        void Play();

        /// <summary>
        /// Causes the toolkit to download the waveform defined in the current job object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521028)]
        void Download();

        /// <summary>
        /// Causes the toolkit to download and play the waveform defined in the current job object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521029)]
        void DownloadAndPlay();

        /// <summary>
        /// Causes the toolkit to stop the waveform in the current job object if playing.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521030)]
        void Stop();

        /// <summary>
        /// Causes the toolkit to update the hardware settings to be set on instrument according to waveform settings.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521031)]
        void UpdateHardwareSettings();
        #endregion
    }
}
