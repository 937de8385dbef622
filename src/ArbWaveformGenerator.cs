using System;

using Agilent.SignalStudio.Toolkit.CCW;
using System.Runtime.InteropServices;
using Agilent.SignalStudio.Toolkit.Engine;

namespace Agilent.SignalStudio.Toolkit
{
    /// <summary>
    /// Arbitrary Waveform Generator
    /// 
    /// Provides communication to and control of the internal arbitrary waveform generator.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("CD8B6437-BD7C-475b-B446-7F0DF0246BF4")]
    public abstract class ArbWaveformGenerator : IArbWaveformGenerator
    {

        #region Protected Members

        /// <summary>
        /// Always the first entry of App_Arb_array, re-read on every access, so a replaced array is
        /// picked up without rebuilding this wrapper.
        /// </summary>
        protected AppArb _arbGen { get { return _cayenne.App_Arb_array[0]; } }

        #endregion //Protected Members

        #region Private Members

        private Cayenne _cayenne;

        #endregion //Private Members

        #region Constructor

        /// <summary>
        /// Do not call this constructor.  Instantiated internally.  
        /// See FileRootExample.cs in project Examples for details.
        /// </summary>
        /// <param name="cayenne"></param>
        internal ArbWaveformGenerator(Cayenne cayenne)
        {
            // The wrapper keeps only this reference; every property and method below forwards to
            // the engine object reached through it.
            _cayenne = cayenne;
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Address of the waveform player instrument.  Null if there is no hardware installed.
        /// </summary>
        public string Address
        {
            get { return _arbGen.Address; }
        }

        /// <summary>
        /// Model identifier of the instrument.  Null if there is no hardware installed.
        /// </summary>
        public string Model
        {
            get { return _arbGen.ArbHw.Model; }
        }

        /// <summary>
        /// Serial number of the instrument.  Null if there is no hardware installed.
        /// </summary>
        public string SerialNumber
        {
            get { return _arbGen.ArbHw.SerialNumber; }
        }

        /// <summary>
        /// Sets the sample clock of the waveform player.  Set this property to the sample clock
        /// reported on the Agilent AWG waverform player when the target sample clock is supposed
        /// to be the same as Original Waveform Sample Clock.
        /// </summary>
        public double SampleClock
        {
            get { return _arbGen.SampleClock; }

            set { _arbGen.SampleClock = value; }
        }

        /// <summary>
        /// Sets the active Sample Clock Source.
        /// </summary>
        public SampleClockSource SampleClockSource
        {
            get
            {
                // The engine reports the source as a string; only the exact texts "Internal" and
                // "External" are recognised.
                switch (_arbGen.SampleClockSource)
                {
                    case "Internal":
                        return SampleClockSource.Internal;

                    case "External":
                        return SampleClockSource.External;

                    // Any other string, including null, reads back as Internal rather than
                    // throwing, so an unknown engine value is reported as the internal source.
                    default:
                        return SampleClockSource.Internal;
                }
            }
            // Unlike the getter, the setter rejects enum values outside the two known members,
            // such as an integer cast to the enum.
            set
            {
                switch (value)
                {
                    case SampleClockSource.Internal:
                        _arbGen.SampleClockSource = "Internal";
                        break;

                    case SampleClockSource.External:
                        _arbGen.SampleClockSource = "External";
                        break;

                    default:
                        throw new InvalidEnumerationValueException("Sample clock source");
                }
            }
        }

        #endregion //Properties

        #region Methods

        /// <summary>
        /// Tests the I/O connection to the arb waveform generator.
        /// </summary>
        public void TestIO()
        {
           // Forwards straight to the engine; any failure surfaces as whatever the engine throws.
           _arbGen.TestIO();
        }
        /// <summary>
        /// This simply send SCPI command to Sig Gen.
        /// There is no way to get the response
        /// </summary>
        /// <param name="command"></param>
        public void SCPICommand(string command)
        {
            // Fire and forget: nothing is read back, so use SCPIQuery when a reply is expected.
            _arbGen.SendSCPI(command);
        }
        /// <summary>
        /// Sends a query and returns the engine's reply text unchanged.
        /// </summary>
        public string SCPIQuery(string query)
        {
            return _arbGen.Query(query);
        }
        /// <summary>
        /// Restores the arb waveform generator settings to their defaults.
        /// </summary>
        public void RestoreDefaults()
        {
            _arbGen.ResetSettings();
        }

        /// <summary>
        /// Returns the arb waveform generator to local control.
        /// </summary>
        public void Local()
        {
            _arbGen.Local();
        }

        /// <summary>
        /// Presets the ArbWaveformGenerator.
        /// </summary>
        public void Preset()
        {
            _arbGen.Preset();
        }

        /// <summary>
        /// This operation lets you load the local settings to the ArbWaveformGenerator.
        /// </summary>
        public void UpdateToInst()
        {
            // Pushes the locally held settings down to the instrument.
            _arbGen.SyncDown();
        }

        /// <summary>
        /// This operation lets you load the ArbWaveformGenerator's settings to the local applicaiton.
        /// </summary>
        public void UpdateFromInst()
        {
            // Pulls the instrument's settings up into the local application, overwriting local
            // values.
            _arbGen.SyncUp();
        }
        #endregion //Methods
    }
}
