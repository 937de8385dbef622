using System;
using System.Runtime.Remoting;
using Agilent.SignalStudio.Toolkit.CCW;
using System.Runtime.InteropServices;
using Agilent.BasebandStudio.HwSystem;
using Agilent.SignalStudio.Toolkit.Engine;
using Agilent.SignalStudio.HwSystem;

namespace Agilent.SignalStudio.Toolkit
{
    /// <summary>
    /// Hardware wrapper for all available products in library.  
    /// 
    /// See Toolkit architecture diagram in the API documentation.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("4EE24093-0528-4BA1-A7AB-E8045354D917")]
    public class Hardware : IHardware
    {
        #region Internal Members

        private Cayenne _cayenne;
        private Base_HwSystem _hwSystem;

        #endregion Internal Members

        #region Constructor

        /// <summary>
        /// Do not call this constructor.  Instantiated internally.
        /// </summary>
        /// <param name="cayenne"></param>
        internal Hardware(Cayenne cayenne, Base_HwSystem system)
        {
            _cayenne = cayenne;
            _hwSystem = system;
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Returns the signal generator object used for low level
        /// signal geneator control.
        /// </summary>
        public SignalGenerator SignalGenerator
        {
            // A new wrapper is built on every access, always around the first signal generator in
            // the engine array.
            get { return new SignalGenerator(_cayenne.App_SG_array[0]); }
        }

        /// <summary>
        /// Returns the arb waveform generator object used for low level
        /// arb waveform generator control.
        /// </summary>
        public ArbWaveformGenerator ArbWaveformGenerator
        {
            get { return new AgilentSgInternalArb(_cayenne); }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Performs an internal functional test of the hardware and any
        /// installed instruments.
        /// </summary>
        public void SelfTest()
        {
            // Self tests talk to real hardware, so simulation mode is refused before any test
            // object is created.
            if(_hwSystem.IsSimulation)
                throw new Exception("Can not run self tests in simulation mode!");
            // The checks run in a fixed order of I/O, model, then firmware, first for the signal
            // generator and then for the arb. The first failure throws, so later checks never run
            // once one fails.
            CayenneSelfTest selfTest = new CayenneSelfTest(_cayenne);
            bool sgHardwarePasses = false;
            bool sgModelSupported = false;
            bool sgFwCompatible = false;
            bool sgIOcomplete = false;

            //Test SG only here
            if (selfTest.TestSgIO())
            {
                sgIOcomplete = true;
            }
            else
            {
                throw new Exception("Signal Generator I/O test failed");
            }

            // The flags below are always true by the time they are tested, because every failing
            // branch throws instead of leaving a flag false.
            if (sgIOcomplete)
            {
                //only test to see if it has the correct models .
                if (selfTest.IsSgModelSupported())
                    sgModelSupported = true;
                else
                    throw new Exception("Signal Generator model is not supported");
            }

            if (sgModelSupported)
            {
                if (selfTest.SgHasCompatibleFirmware())
                    sgFwCompatible = true;
                else
                    throw new Exception("Signal Generator does not have compatible firmware");
            }

            if ((sgIOcomplete == true) && (sgModelSupported == true) && (sgFwCompatible == true))
                sgHardwarePasses = true;

            //if we made it here, SG is good!
            //test Arbs in libary
            if (sgHardwarePasses)
            {
                // Arb checks are reached only after all three signal generator checks pass. Their
                // results are not returned; success means only that no exception was thrown.
                bool arbIOcomplete = false;
                bool arbModelSupported = false;
                bool arbFwCompatible = false;

                if (selfTest.TestArbIO())
                {
                    arbIOcomplete = true;
                }
                else
                {
                    throw new Exception("Arb Waveform Generator I/O test failed");
                }

                if (arbIOcomplete)
                {
                    if (selfTest.IsArbModelSupported())
                        arbModelSupported = true;
                    else
                        throw new Exception("Arb Waveform Generator model is not supported");
                }

                if (arbModelSupported)
                {
                    if (selfTest.ArbHasCompatibleFirmware())
                        arbFwCompatible = true;
                    else
                        throw new Exception("Arb Waveform Generator does not have compatible firmware");
                }
            }
        }

        #endregion Methods
    }
}
