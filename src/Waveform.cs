using System;
using System.Linq;

using Agilent.SignalStudio.Toolkit.CCW;
using System.Runtime.InteropServices;
using Agilent.SignalStudio.Toolkit.Engine;
using Agilent.BasebandStudio.HwSystem;

namespace Agilent.SignalStudio.Toolkit
{
    /// <summary>
    /// Waveform Root 
    /// </summary>
    [ClassInterface(ClassInterfaceType.None )]
    [Guid("442CDEB8-22CE-4F3B-A7A0-143F0C7D54F4")]
    public class Waveform : IWaveform
    {
        #region Private Members

        private Cayenne _cayenne;

        /// <summary>
        /// Re-read on every access, so a replaced App_Signal on the engine is used at once.
        /// </summary>
        private AppSignal _waveform { get { return _cayenne.App_Signal; } }

        #endregion //Private Members

        #region Internal Members

        /// <summary>
        /// Do not call this constructor.  Instantiated internally.
        /// See FileRootExample.cs in project Examples for details.
        /// </summary>
        /// <param name="cayenne"></param>
        internal Waveform(Cayenne cayenne)
        {
            _cayenne = cayenne;
        }

        #endregion Internal Members

        #region Properties

        /// <summary>
        /// Waveform file name to be downloaded.
        /// </summary>
        public string ArbDestinitionFileName
        {
            get { return _waveform.DnldWfmName; }

            set { _waveform.DnldWfmName = value; }
        }

        /// <summary>
        /// Reads an initial waveform data source.  At any time the 
        /// toolkit has only one data source loaded.  Multi-tone waveforms
        /// let you specify multiple data sources.
        /// </summary>
        public IWaveformSource WaveformSource
        {
            get
            {
                // Only the first data source decides the wrapper type, even when several sources
                // are loaded.
                WaveformFileReaderBase engineFileReader = _cayenne.DataSourceArray[0];
                // The order of the type checks matters only if one reader type derives from
                // another; the first match wins.
                if (engineFileReader is ASCIIFileWaveformReader asciiReader)
                {
                    return new ASCIIFormat(asciiReader);
                }
                else if (engineFileReader is MatFile5WaveformReader matlabReader)
                {
                    return new MatlabBinaryFormat(matlabReader);
                }
                else if (engineFileReader is Agt14FileWaveformReader agt14Reader)
                {
                    return new AgtSG14BitFormat(agt14Reader);
                }
                else if (engineFileReader is Agt16FileWaveformReader agt16Reader)
                {
                    return new AgtSG16BitFormat(agt16Reader);
                }
                else if (engineFileReader is TekArbFloatFileWaveformReader awgFloatReader)
                {
                    return new AWG520FloatingFormat(awgFloatReader);
                }
                else if (engineFileReader is TekArbPatternFileWaveformReader awgPatternReader)
                {
                    return new AWG520PatternFormat(awgPatternReader);
                }
                else
                {
                    // Thrown when the engine holds a reader type with no matching public wrapper.
                    throw new ApplicationException("Unknown waveform source from Engine.");
                }
            }
        }

        /// <summary>
        /// Scaling of the waveform on the Y axis expressed as a percentage of the maximum 
        /// amplitude.  All the constraints for the Y axis apply to the scale factor as well.
        /// </summary>
        public double ScaleFactor
        {
            get { return _waveform.ScaleFactor; }
            set { _waveform.ScaleFactor = value; }
        }

        /// <summary>
        /// Mirrors the frequency response of the IF signal.
        /// </summary>
        public bool MirrorSpectrum
        {
            get { return _waveform.MirrorImage; }
            set { _waveform.MirrorImage = value; }
        }

        /// <summary>
        /// Enables auto scaling.  The toolkit will then scale the waveform to the current range of values
        /// on the Y axis.  The ScaleFactor property will reflect the effective scaling at all times.
        /// </summary>
        public bool AutoScaleEnabled
        {
            get { return _waveform.AutoScale; }
            set { _waveform.AutoScale = value; }
        }

        /// <summary>
        /// Waveform file format currently in use.
        /// </summary>
        public WaveformFileFormat CurrentWaveformFormat
        {
            get
            {
                // The same type-to-format mapping as WaveformSource; keep the two in step when
                // adding a format.
                if (_cayenne.DataSourceArray[0] is ASCIIFileWaveformReader)
                {
                    return WaveformFileFormat.ASCII;
                }
                else if (_cayenne.DataSourceArray[0] is MatFile5WaveformReader)
                {
                    return WaveformFileFormat.Matlab5Binary;
                }
                else if (_cayenne.DataSourceArray[0] is Agt14FileWaveformReader)
                {
                    return WaveformFileFormat.AgilentSG14Bit;
                }
                else if (_cayenne.DataSourceArray[0] is Agt16FileWaveformReader)
                {
                    return WaveformFileFormat.AgilentSG16Bit;
                }
                else if (_cayenne.DataSourceArray[0] is TekArbFloatFileWaveformReader)
                {
                    return WaveformFileFormat.AWG520Floating;
                }
                else if (_cayenne.DataSourceArray[0] is TekArbPatternFileWaveformReader)
                {
                    return WaveformFileFormat.AWG520Pattern;
                }
                else
                {
                    throw new ApplicationException("Unknown waveform file format from Engine.");
                }
            }
        }

        #endregion //Properties

        #region Methods

        /// <summary>
        /// Sets the waveform file format.  If the format differs from the current one, a new set of
        /// waveform data sources of the requested type replaces the current data sources.
        /// </summary>
        public void SetCurrentWaveformFormat(WaveformFileFormat format)
        {
            // The replacement array keeps the current length, so the number of data sources never
            // changes here.
            int numDataSources = _cayenne.DataSourceArray.Length;
            WaveformFileReaderBase[] dataSources;

            switch (format)
            {
                case WaveformFileFormat.Matlab5Binary:
                    // Asking for the format already in use returns early, so existing readers and
                    // their loaded data are kept.
                    if (!(_cayenne.DataSourceArray[0] is MatFile5WaveformReader))
                        dataSources = WaveformFileReaderFactory.Instance.CreateFileReaderArray(WaveformFileType.Matlab5Binary, numDataSources);
                    else
                        return;
                    break;
                case WaveformFileFormat.AgilentSG16Bit:
                    if (!(_cayenne.DataSourceArray[0] is Agt16FileWaveformReader))
                        dataSources = WaveformFileReaderFactory.Instance.CreateFileReaderArray(WaveformFileType.AgilentSG16Bit, numDataSources);
                    else
                        return;
                    break;
                case WaveformFileFormat.AgilentSG14Bit:
                    if (!(_cayenne.DataSourceArray[0] is Agt14FileWaveformReader))
                        dataSources = WaveformFileReaderFactory.Instance.CreateFileReaderArray(WaveformFileType.AgilentSG14Bit, numDataSources);
                    else
                        return;
                    break;
                case WaveformFileFormat.AWG520Pattern:
                    if (!(_cayenne.DataSourceArray[0] is TekArbPatternFileWaveformReader))
                        dataSources = WaveformFileReaderFactory.Instance.CreateFileReaderArray(WaveformFileType.AWG520PatternFile, numDataSources);
                    else
                        return;
                    break;
                case WaveformFileFormat.AWG520Floating:
                    if (!(_cayenne.DataSourceArray[0] is TekArbFloatFileWaveformReader))
                        dataSources = WaveformFileReaderFactory.Instance.CreateFileReaderArray(WaveformFileType.AWG520Floating, numDataSources);
                    else
                        return;
                    break;
                case WaveformFileFormat.ASCII:
                    if (!(_cayenne.DataSourceArray[0] is ASCIIFileWaveformReader))
                        dataSources = WaveformFileReaderFactory.Instance.CreateFileReaderArray(WaveformFileType.ASCII, numDataSources);
                    else
                        return;
                    break;
                default:
                    throw new InvalidEnumerationValueException("Waveform file format");
            }

            // Replaces every data source at once, so the previous readers and their settings are
            // discarded.
            _cayenne.DataSourceArray = dataSources;

        }

        /// <summary>
        /// Restores the waveform settings to their default state.
        /// </summary>
        public void RestoreDefaults()
        {
            _waveform.Reset();
        }


        /// <summary>
        /// The original waveform sample rate to be played.  Once provided, the Target Waveform Sample Rate
        /// is computed given the Oversampling Ratio setting.
        /// 
        /// Setting this value changes the player's sample rate to be the appropriate clock rate
        /// given the new original waveform sample rate and oversampling ratio.
        /// </summary>
        public double OriginalWaveformSampleRate
        {
            get { return _waveform.OriginalWaveformSampleRate; }

            set
            {
                // The order matters: the new rate is stored first, so the product below uses it.
                _waveform.OriginalWaveformSampleRate = value;
                // Player clock = oversampling ratio × original rate. For example, a ratio of 4 and
                // 25e6 give a clock of 100e6.
                _cayenne.App_Arb_array[0].SampleClock = _waveform.OversamplingRatio * _waveform.OriginalWaveformSampleRate;
                // The target rate is copied back from the arb after it has been set, so it matches
                // the value the arb actually holds.
                _waveform.TargetWaveformSampleRate = _cayenne.App_Arb_array[0].SampleClock;
            }
        }

        /// <summary>
        /// Read only.  Computed by the toolkit from the original waveform sample rate and the 
        /// oversampling ratio.
        /// </summary>
        public double TargetWaveformSampleRate
        {
            // There is no setter; the value changes only through OriginalWaveformSampleRate or
            // OversamplingRatio.
            get { return _waveform.TargetWaveformSampleRate; }
        }

        /// <summary>
        /// The oversampling ratio to use when creating an interpolating filter for the Original Waveform.
        /// 
        /// Setting this value changes the player's sample rate to be the appropriate clock rate
        /// given the original waveform sample rate and new oversampling ratio.
        /// </summary>
        public int OversamplingRatio
        {
            get { return _waveform.OversamplingRatio; }
            set
            {
                // Stored before the clock is recomputed, for the same reason as in
                // OriginalWaveformSampleRate. For example, a ratio of 2 and 50e6 give a clock of
                // 100e6.
                _waveform.OversamplingRatio = value;
                _cayenne.App_Arb_array[0].SampleClock = _waveform.OversamplingRatio * _waveform.OriginalWaveformSampleRate;
                _waveform.TargetWaveformSampleRate = _cayenne.App_Arb_array[0].SampleClock;
            }
        }

        #endregion //Methods
    }
}
