namespace Agilent.SignalStudio.Toolkit
{
   using System;
   using Agilent.SignalStudio.Toolkit.CCW;
   using Agilent.SignalStudio.Toolkit.Engine;
   using Agilent.BasebandStudio.HwSystem;
   using System.Runtime.InteropServices;

   /// <summary>
   /// Represents the ToolKit object, which is used to make basic operations on a signal generator. The ToolKit object
   /// encapsulates the Waveform and Hardware objects.
   /// </summary>
   [ClassInterface(ClassInterfaceType.None)]
   [Guid("84772A12-F99E-4743-8736-BAE4C3743B48")]
   public class ToolKit : Agilent.SignalStudio.Toolkit.CCW.IToolKit
   {
      /// <summary>
      /// This object performs all of the toolkit's play, download and sync operations.
      /// </summary>
      private Cayenne _cayenne;
      private Base_HwSystem _hwSystem;

      internal ToolKit(Cayenne cayenne, Base_HwSystem system)
      {
         _cayenne = cayenne;
         _hwSystem = system;
      }

      /// <summary>
      /// True to enable RealTimeUpdate
      /// </summary>
      public bool RealTimeUpdate
      {
         // When this is true, changes to modulation or waveform settings trigger an automatic
         // update and download, so an explicit Download call may not be needed.
         get { return _cayenne.RealTimeUpdate; }
         set { _cayenne.RealTimeUpdate = value; }
      }

      /// <summary>
      /// Gets the Hardware object that allows you to configure the hardware (signal generator)
      /// </summary>
      public Hardware Hardware { get { return new Hardware(_cayenne, _hwSystem); } }

      /// <summary>
      /// Gets the Waveform object that allows you to configure the modulation settings and to play waveforms
      /// </summary>
      public Waveform Waveform { get { return new Waveform(_cayenne); } }

      /// <summary>
      /// Enables the RF output
      /// </summary>
      public void Play()
      {
         _cayenne.Play();
      }

      /// <summary>
      /// Downloads the current waveform to the signal generator. If RealtimeUpdateEnabled is set to true then any change to
      /// Modulation settings or Waveform settings will cause the software to automatically update and download.  Therefore it 
      /// may not be necessary to call this method.
      /// </summary>
      public void Download()
      {
         _cayenne.Download();
      }

      /// <summary>
      /// Initiates a download of the current setup to the instrument and andomatically starts play (enables RF Output).
      /// </summary>
      public void DownloadAndPlay()
      {
         _cayenne.DownloadAndPlay();
      }

      /// <summary>
      /// Stops waveform play (Disables RF Output)
      /// </summary>
      public void Stop()
      {
         _cayenne.Stop();
      }

      /// <summary>
      /// Economical since it only syncs on demand.  Updates the software with all hardware settings.
      /// </summary>
      public void UpdateHardwareSettings()
      {
         // Settings are pulled from the hardware only when this is called, not in the background.
         _cayenne.SyncSettings();
      }

   }
}
