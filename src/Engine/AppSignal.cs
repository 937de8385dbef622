namespace Agilent.SignalStudio.Toolkit.Engine
{
   using System;

   /// <summary>
   /// The waveform settings that Download applies to the data source's samples.
   /// </summary>
   public class AppSignal
   {
      #region Private Members

      private string _dnldWfmName;
      private double _scaleFactor;
      private bool _mirrorImage;
      private bool _autoScale;
      private double _originalWaveformSampleRate;
      private double _targetWaveformSampleRate;
      private int _oversamplingRatio;

      #endregion Private Members

      #region Constructor

      /// <summary>
      /// Creates the settings at their defaults.
      /// </summary>
      public AppSignal()
      {
         Reset();
      }

      #endregion Constructor

      #region Properties

      /// <summary>
      /// Raised when a setting is changed.
      /// </summary>
      internal event Action Changed;

      /// <summary>
      /// Name the waveform is downloaded under; "" for the data file's name.
      /// </summary>
      public string DnldWfmName { get { return _dnldWfmName; } set { _dnldWfmName = value; OnChanged(); } }

      /// <summary>
      /// Scale factor, in percent of full scale.
      /// </summary>
      public double ScaleFactor { get { return _scaleFactor; } set { _scaleFactor = value; OnChanged(); } }

      /// <summary>
      /// True to negate Q, mirroring the spectrum.
      /// </summary>
      public bool MirrorImage { get { return _mirrorImage; } set { _mirrorImage = value; OnChanged(); } }

      /// <summary>
      /// True to scale the waveform's peak to full scale at download.
      /// </summary>
      public bool AutoScale { get { return _autoScale; } set { _autoScale = value; OnChanged(); } }

      /// <summary>
      /// Sample rate of the waveform in the data file, in Hz.
      /// </summary>
      public double OriginalWaveformSampleRate { get { return _originalWaveformSampleRate; } set { _originalWaveformSampleRate = value; OnChanged(); } }

      /// <summary>
      /// Sample rate the waveform is played at, in Hz.
      /// </summary>
      public double TargetWaveformSampleRate { get { return _targetWaveformSampleRate; } set { _targetWaveformSampleRate = value; OnChanged(); } }

      /// <summary>
      /// Number of points played for each point of the data file.
      /// </summary>
      public int OversamplingRatio { get { return _oversamplingRatio; } set { _oversamplingRatio = value; OnChanged(); } }

      #endregion Properties

      #region Methods

      /// <summary>
      /// Restores the defaults.
      /// </summary>
      public void Reset()
      {
         _dnldWfmName = "";
         _scaleFactor = 100;
         _mirrorImage = false;
         _autoScale = false;
         _originalWaveformSampleRate = 100e6;
         _targetWaveformSampleRate = 100e6;
         _oversamplingRatio = 1;
         OnChanged();
      }

      /// <summary>
      /// Takes every setting of another instance; no change is raised.
      /// </summary>
      internal void CopyFrom(AppSignal other)
      {
         _dnldWfmName = other._dnldWfmName;
         _scaleFactor = other._scaleFactor;
         _mirrorImage = other._mirrorImage;
         _autoScale = other._autoScale;
         _originalWaveformSampleRate = other._originalWaveformSampleRate;
         _targetWaveformSampleRate = other._targetWaveformSampleRate;
         _oversamplingRatio = other._oversamplingRatio;
      }

      private void OnChanged()
      {
         if (Changed != null)
            Changed();
      }

      #endregion Methods
   }
}
