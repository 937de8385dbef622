namespace Agilent.SignalStudio.Toolkit.Engine
{
   using System;

   /// <summary>
   /// The signal generator's settings and the I/O to it.
   /// </summary>
   public class AppSG : InstrumentModel
   {
      #region Enums

      /// <summary>ALC loop bandwidth.</summary>
      public enum AlcBwEnum { BwAuto, Bw100Hz, Bw1kHz, Bw10kHz, Bw100kHz }

      /// <summary>Power search mode: automatic or manual.</summary>
      public enum PsModeEnum { Auto, Manual }

      /// <summary>Power search reference: the modulated signal or a fixed one.</summary>
      public enum PsRefEnum { Mod, Fixed }

      /// <summary>RF output during a power search.</summary>
      public enum PsRfEnum { Normal, Minimum }

      /// <summary>IQ modulation filter.</summary>
      public enum IQModFilterEnum { Bw40MHz, BwThrough }

      /// <summary>Where the IQ signal comes from, after the hardware system.</summary>
      public enum IQInputsEnum { Internal, External, ExternalWideband }

      #endregion Enums

      #region Headers

      private const string RfStateHeader = ":OUTP", ModStateHeader = ":OUTP:MOD", FreqHeader = ":FREQ",
         FreqOffsetHeader = ":FREQ:OFFS", AmplHeader = ":POW", AmplOffsetHeader = ":POW:OFFS",
         AlcStateHeader = ":POW:ALC", AlcLevelHeader = ":POW:ALC:LEV", AlcBwHeader = ":POW:ALC:BWID",
         AttenHeader = ":POW:ATT", AttenHoldHeader = ":POW:ATT:HOLD", PsModeHeader = ":POW:ALC:SEAR",
         PsRefHeader = ":POW:ALC:SEAR:REF", PsRfHeader = ":POW:ALC:SEAR:RF", IqModAttenAutoHeader = ":DM:ATT:AUTO",
         IqModAttenHeader = ":DM:ATT", IQModFilterHeader = ":DM:FILT", IQStateHeader = ":DM:STAT",
         IQAdjHeader = ":DM:IQAD", IOffsetHeader = ":DM:IQAD:IOFF", QOffsetHeader = ":DM:IQAD:QOFF",
         IQSkewHeader = ":DM:IQAD:SKEW", QuadSkewHeader = ":DM:IQAD:QSK";

      #endregion Headers

      #region Constructor

      /// <summary>
      /// Creates the model at its defaults.
      /// </summary>
      public AppSG()
         : base(new Setting(RfStateHeader, false, OnOff),
                new Setting(ModStateHeader, true, OnOff),
                new Setting(FreqHeader, 1e9),
                new Setting(FreqOffsetHeader, 0.0),
                new Setting(AmplHeader, -10.0),
                new Setting(AmplOffsetHeader, 0.0),
                new Setting(AlcStateHeader, true, OnOff),
                new Setting(AlcLevelHeader, 0.0),
                new Setting(AlcBwHeader, AlcBwEnum.BwAuto, "AUTO", "100", "1000", "10000", "100000"),
                new Setting(AttenHeader, 0.0),
                new Setting(AttenHoldHeader, false, OnOff),
                new Setting(PsModeHeader, PsModeEnum.Auto, "ON", "OFF"),
                new Setting(PsRefHeader, PsRefEnum.Mod, "MOD", "FIX"),
                new Setting(PsRfHeader, PsRfEnum.Normal, "NORM", "MIN"),
                new Setting(IqModAttenAutoHeader, true, OnOff),
                new Setting(IqModAttenHeader, 0.0),
                new Setting(IQModFilterHeader, IQModFilterEnum.Bw40MHz, "40E6", "THR"),
                new Setting(IQStateHeader, true, OnOff),
                new Setting(IQAdjHeader, false, OnOff),
                new Setting(IOffsetHeader, 0.0),
                new Setting(QOffsetHeader, 0.0),
                new Setting(IQSkewHeader, 0.0),
                new Setting(QuadSkewHeader, 0.0))
      {
      }

      #endregion Constructor

      #region Properties

      /// <summary>RF output on.</summary>
      public bool RfState { get { return Get<bool>(RfStateHeader); } set { Set(RfStateHeader, value); } }

      /// <summary>Modulation on.</summary>
      public bool ModState { get { return Get<bool>(ModStateHeader); } set { Set(ModStateHeader, value); } }

      /// <summary>Frequency, in Hz.</summary>
      public double Freq { get { return Get<double>(FreqHeader); } set { Set(FreqHeader, value); } }

      /// <summary>Frequency offset, in Hz.</summary>
      public double FreqOffset { get { return Get<double>(FreqOffsetHeader); } set { Set(FreqOffsetHeader, value); } }

      /// <summary>Amplitude, in dBm.</summary>
      public double Ampl { get { return Get<double>(AmplHeader); } set { Set(AmplHeader, value); } }

      /// <summary>Amplitude offset, in dB.</summary>
      public double AmplOffset { get { return Get<double>(AmplOffsetHeader); } set { Set(AmplOffsetHeader, value); } }

      /// <summary>ALC on.</summary>
      public bool AlcState { get { return Get<bool>(AlcStateHeader); } set { Set(AlcStateHeader, value); } }

      /// <summary>ALC level.</summary>
      public double AlcLevel { get { return Get<double>(AlcLevelHeader); } set { Set(AlcLevelHeader, value); } }

      /// <summary>ALC loop bandwidth.</summary>
      public AlcBwEnum AlcBwEnumVal { get { return Get<AlcBwEnum>(AlcBwHeader); } set { Set(AlcBwHeader, value); } }

      /// <summary>Attenuation, in dB.</summary>
      public double Atten { get { return Get<double>(AttenHeader); } set { Set(AttenHeader, value); } }

      /// <summary>Attenuation hold on.</summary>
      public bool AttenHold { get { return Get<bool>(AttenHoldHeader); } set { Set(AttenHoldHeader, value); } }

      /// <summary>Power search mode.</summary>
      public PsModeEnum PSModeEnumVal { get { return Get<PsModeEnum>(PsModeHeader); } set { Set(PsModeHeader, value); } }

      /// <summary>Power search reference.</summary>
      public PsRefEnum PSRefEnumVal { get { return Get<PsRefEnum>(PsRefHeader); } set { Set(PsRefHeader, value); } }

      /// <summary>RF output during a power search.</summary>
      public PsRfEnum PSRfEnumVal { get { return Get<PsRfEnum>(PsRfHeader); } set { Set(PsRfHeader, value); } }

      /// <summary>IQ modulation attenuation set automatically.</summary>
      public bool IqModAttenAuto { get { return Get<bool>(IqModAttenAutoHeader); } set { Set(IqModAttenAutoHeader, value); } }

      /// <summary>IQ modulation attenuation, in dB.</summary>
      public double IqModAtten { get { return Get<double>(IqModAttenHeader); } set { Set(IqModAttenHeader, value); } }

      /// <summary>IQ modulation filter.</summary>
      public IQModFilterEnum IQModFilterEnumVal { get { return Get<IQModFilterEnum>(IQModFilterHeader); } set { Set(IQModFilterHeader, value); } }

      /// <summary>IQ modulation on.</summary>
      public bool IQState { get { return Get<bool>(IQStateHeader); } set { Set(IQStateHeader, value); } }

      /// <summary>IQ adjustments on.</summary>
      public bool IQAdj { get { return Get<bool>(IQAdjHeader); } set { Set(IQAdjHeader, value); } }

      /// <summary>I offset.</summary>
      public double IOffset { get { return Get<double>(IOffsetHeader); } set { Set(IOffsetHeader, value); } }

      /// <summary>Q offset.</summary>
      public double QOffset { get { return Get<double>(QOffsetHeader); } set { Set(QOffsetHeader, value); } }

      /// <summary>IQ skew.</summary>
      public double IQSkew { get { return Get<double>(IQSkewHeader); } set { Set(IQSkewHeader, value); } }

      /// <summary>Quadrature skew.</summary>
      public double QuadSkew { get { return Get<double>(QuadSkewHeader); } set { Set(QuadSkewHeader, value); } }

      /// <summary>
      /// Where the IQ signal comes from; set from the hardware system, never sent.
      /// </summary>
      public IQInputsEnum IQInputsEnumVal { get; set; }

      #endregion Properties

      #region Methods

      /// <summary>
      /// Sends the power search settings, then runs one power search.
      /// </summary>
      public void DoPowerSearch()
      {
         foreach (string command in SettingCommands(PsModeHeader, PsRefHeader, PsRfHeader))
            SendSCPI(command);
         SendSCPI(PsModeHeader + " ONCE");
      }

      /// <summary>
      /// Runs the IQ DC calibration.
      /// </summary>
      public void DCCal()
      {
         SendSCPI(":CAL:IQ:DC");
      }

      #endregion Methods
   }
}
