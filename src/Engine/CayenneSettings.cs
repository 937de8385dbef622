namespace Agilent.SignalStudio.Toolkit.Engine
{
   using System;
   using System.IO;
   using System.Xml.Serialization;

   /// <summary>
   /// All the settings of an engine, as a quick setup or settings file holds them.
   /// </summary>
   public class CayenneSettings
   {
      #region Fields

      /// <summary>
      /// The signal generator's settings, as "HEADER value" commands.
      /// </summary>
      public string[] SignalGenerator;

      /// <summary>
      /// The arb's settings, as "HEADER value" commands.
      /// </summary>
      public string[] ArbGenerator;

      /// <summary>
      /// The waveform settings.
      /// </summary>
      public AppSignal Signal;

      /// <summary>
      /// The data sources: format, options and file names.
      /// </summary>
      public WaveformFileReaderBase[] DataSources;

      /// <summary>
      /// The engine's real-time update setting.
      /// </summary>
      public bool RealTimeUpdate;

      private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(CayenneSettings), new Type[] {
         typeof(ASCIIFileWaveformReader), typeof(MatFile5WaveformReader), typeof(Agt16FileWaveformReader),
         typeof(Agt14FileWaveformReader), typeof(TekArbFloatFileWaveformReader), typeof(TekArbPatternFileWaveformReader) });

      #endregion Fields

      #region Methods

      /// <summary>
      /// Writes the engine's settings to a file.
      /// </summary>
      internal static void Save(Cayenne cayenne, string path)
      {
         CayenneSettings settings = new CayenneSettings();
         settings.SignalGenerator = cayenne.App_SG_array[0].SettingCommands();
         settings.ArbGenerator = cayenne.App_Arb_array[0].SettingCommands();
         settings.Signal = cayenne.App_Signal;
         settings.DataSources = cayenne.DataSourceArray;
         settings.RealTimeUpdate = cayenne.RealTimeUpdate;
         Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
         using (FileStream stream = File.Create(path))
            Serializer.Serialize(stream, settings);
      }

      /// <summary>
      /// Restores the settings of a file into the engine; nothing is sent while they are restored.
      /// </summary>
      internal static void Open(Cayenne cayenne, string path)
      {
         if (!File.Exists(path))
            throw new FileNotFoundException("There is no setup file " + path, path);
         CayenneSettings settings;
         using (FileStream stream = File.OpenRead(path))
            settings = (CayenneSettings)Serializer.Deserialize(stream);
         cayenne.Quietly(delegate
         {
            cayenne.App_SG_array[0].RestoreSettings(settings.SignalGenerator);
            cayenne.App_Arb_array[0].RestoreSettings(settings.ArbGenerator);
            cayenne.App_Signal.CopyFrom(settings.Signal);
            cayenne.DataSourceArray = settings.DataSources;
            cayenne.RealTimeUpdate = settings.RealTimeUpdate;
         });
      }

      #endregion Methods
   }
}
