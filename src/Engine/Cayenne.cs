namespace Agilent.SignalStudio.Toolkit.Engine
{
   using System;
   using System.IO;
   using System.Text;

   /// <summary>
   /// The engine: holds the signal generator, the arb, the waveform settings and the data source,
   /// and downloads and plays the waveform. With no instrument address (simulation) every
   /// computation still happens and nothing is sent.
   /// </summary>
   public class Cayenne
   {
      #region Private Members

      private AppSG[] _sgArray = { new AppSG() };
      private AppArb[] _arbArray = { new AppArb() };
      private AppSignal _signal = new AppSignal();
      private WaveformFileReaderBase[] _dataSources;
      private bool _realTimeUpdate;

      /// <summary>
      /// True while the engine changes settings itself, so that real-time updates stay quiet.
      /// </summary>
      private bool _busy;

      #endregion Private Members

      #region Constructor

      /// <summary>
      /// Creates the engine at its defaults: one 16-bit data source, real-time update off.
      /// </summary>
      public Cayenne()
      {
         _dataSources = WaveformFileReaderFactory.Instance.CreateFileReaderArray(WaveformFileType.AgilentSG16Bit, 1);
         _sgArray[0].Changed += delegate { OnModelChanged(_sgArray[0]); };
         _arbArray[0].Changed += delegate { OnModelChanged(_arbArray[0]); };
         _signal.Changed += OnSignalChanged;
      }

      #endregion Constructor

      #region Properties

      /// <summary>
      /// The signal generators; there is one.
      /// </summary>
      public AppSG[] App_SG_array { get { return _sgArray; } }

      /// <summary>
      /// The arb waveform generators; there is one.
      /// </summary>
      public AppArb[] App_Arb_array { get { return _arbArray; } }

      /// <summary>
      /// The waveform settings.
      /// </summary>
      public AppSignal App_Signal { get { return _signal; } }

      /// <summary>
      /// The waveform data sources; Download plays the first.
      /// </summary>
      public WaveformFileReaderBase[] DataSourceArray
      {
         get { return _dataSources; }
         set { _dataSources = value; }
      }

      /// <summary>
      /// True to send each changed setting at once, and to download again when a waveform setting
      /// changes once a data file is set.
      /// </summary>
      public bool RealTimeUpdate
      {
         get { return _realTimeUpdate; }
         set { _realTimeUpdate = value; }
      }

      #endregion Properties

      #region Methods

      /// <summary>
      /// Sends the generator and arb settings, then the waveform of the first data source.
      /// </summary>
      public void Download()
      {
         WaveformFileReaderBase source = _dataSources[0];
         if (String.IsNullOrEmpty(source.SourceFileName))
            throw new InvalidOperationException("Download needs a waveform data file: none is set.");
         Quietly(delegate
         {
            double[] i = source.I, q = source.Q;
            byte[] markers = source.NumberOfMarkers > 0 ? source.Markers : null;
            if (_signal.AutoScale)
            {
               double peak = 0;
               for (int n = 0; n < i.Length; n++)
                  peak = Math.Max(peak, Math.Max(Math.Abs(i[n]), Math.Abs(q[n])));
               if (peak > 0)
                  _signal.ScaleFactor = 100 / peak;
            }
            double scale = _signal.ScaleFactor / 100;
            double mirror = _signal.MirrorImage ? -1 : 1;
            int ratio = Math.Max(1, _signal.OversamplingRatio);
            byte[] iq = new byte[i.Length * ratio * 4];
            byte[] playedMarkers = markers == null ? null : new byte[i.Length * ratio];
            for (int n = 0; n < i.Length; n++)
            {
               // The interpolated points lead from each point to the next; the last wraps to the first.
               int next = (n + 1) % i.Length;
               for (int k = 0; k < ratio; k++)
               {
                  double t = (double)k / ratio;
                  int point = n * ratio + k;
                  PutSample(iq, point * 4, (i[n] + (i[next] - i[n]) * t) * scale);
                  PutSample(iq, point * 4 + 2, mirror * (q[n] + (q[next] - q[n]) * t) * scale);
                  if (playedMarkers != null)
                     playedMarkers[point] = markers[n];
               }
            }
            string name = String.IsNullOrEmpty(_signal.DnldWfmName) ? Path.GetFileNameWithoutExtension(source.SourceFileName) : _signal.DnldWfmName;

            if (!_sgArray[0].IsSimulation)
               _sgArray[0].SyncDown();
            AppArb arb = _arbArray[0];
            if (!arb.IsSimulation)
            {
               arb.SyncDown();
               arb.SendSCPI(":MMEM:DATA \"WFM1:" + name + "\"," + Block(iq));
               if (playedMarkers != null)
                  arb.SendSCPI(":MMEM:DATA \"MKR1:" + name + "\"," + Block(playedMarkers));
               arb.SendSCPI(":RAD:ARB:WAV \"WFM1:" + name + "\"");
            }
         });
      }

      /// <summary>
      /// Starts the arb and turns modulation and the RF output on.
      /// </summary>
      public void Play()
      {
         Quietly(delegate
         {
            _sgArray[0].RfState = true;
            _sgArray[0].ModState = true;
            if (!_arbArray[0].IsSimulation)
               _arbArray[0].SendSCPI(":RAD:ARB ON");
            if (!_sgArray[0].IsSimulation)
            {
               _sgArray[0].SendSCPI(":OUTP:MOD ON");
               _sgArray[0].SendSCPI(":OUTP ON");
            }
         });
      }

      /// <summary>
      /// Turns the RF output off and stops the arb.
      /// </summary>
      public void Stop()
      {
         Quietly(delegate
         {
            _sgArray[0].RfState = false;
            if (!_sgArray[0].IsSimulation)
               _sgArray[0].SendSCPI(":OUTP OFF");
            if (!_arbArray[0].IsSimulation)
               _arbArray[0].SendSCPI(":RAD:ARB OFF");
         });
      }

      /// <summary>
      /// Downloads the waveform, then plays it.
      /// </summary>
      public void DownloadAndPlay()
      {
         Download();
         Play();
      }

      /// <summary>
      /// Reads the generator's and the arb's settings from the instruments.
      /// </summary>
      public void SyncSettings()
      {
         if (!_sgArray[0].IsSimulation)
            _sgArray[0].SyncUp();
         if (!_arbArray[0].IsSimulation)
            _arbArray[0].SyncUp();
      }

      /// <summary>
      /// Puts every setting back to its default, with one 16-bit data source and real-time
      /// update off.
      /// </summary>
      internal void Reset()
      {
         Quietly(delegate
         {
            _sgArray[0].ResetSettings();
            _arbArray[0].ResetSettings();
            _signal.Reset();
         });
         _dataSources = WaveformFileReaderFactory.Instance.CreateFileReaderArray(WaveformFileType.AgilentSG16Bit, _dataSources.Length);
         _realTimeUpdate = false;
      }

      /// <summary>
      /// Runs an action of the engine's own with real-time updates held back.
      /// </summary>
      internal void Quietly(Action action)
      {
         bool wasBusy = _busy;
         _busy = true;
         try
         {
            action();
         }
         finally
         {
            _busy = wasBusy;
         }
      }

      private void OnModelChanged(InstrumentModel model)
      {
         if (_realTimeUpdate && !_busy && !model.IsSimulation)
            model.SyncDown();
      }

      private void OnSignalChanged()
      {
         if (_realTimeUpdate && !_busy && !String.IsNullOrEmpty(_dataSources[0].SourceFileName))
            Download();
      }

      /// <summary>
      /// Writes a value of full scale +-1, clipped, as a 16-bit big-endian signed integer.
      /// </summary>
      private static void PutSample(byte[] buffer, int offset, double value)
      {
         short sample = (short)Math.Round(Math.Max(-1, Math.Min(1, value)) * 32767);
         buffer[offset] = (byte)(sample >> 8);
         buffer[offset + 1] = (byte)sample;
      }

      /// <summary>
      /// The data as a definite-length block, one char a byte.
      /// </summary>
      private static string Block(byte[] data)
      {
         string length = data.Length.ToString();
         return "#" + length.Length + length + Encoding.Latin1.GetString(data);
      }

      #endregion Methods
   }
}
