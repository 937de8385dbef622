namespace Agilent.SignalStudio.Toolkit.Engine
{
   using System;
   using System.Collections.Generic;
   using System.Globalization;
   using System.IO;

   /// <summary>
   /// The settings of one instrument and the I/O to it. Each model keeps one table of SCPI headers
   /// with their default values; the same table serves SyncDown (sends "HEADER value") and SyncUp
   /// (sends "HEADER?" and parses the reply).
   /// </summary>
   public abstract class InstrumentModel
   {
      #region Settings table

      /// <summary>
      /// One row of the settings table.
      /// </summary>
      protected sealed class Setting
      {
         /// <summary>
         /// Creates a row. A value that is not a number goes on the wire as one of the tokens:
         /// a bool as tokens[0] (false) or tokens[1] (true), an enum or int as tokens[value].
         /// </summary>
         public Setting(string header, object defaultValue, params string[] tokens)
         {
            Header = header;
            Default = defaultValue;
            Tokens = tokens.Length > 0 ? tokens : null;
         }

         /// <summary>
         /// The SCPI header.
         /// </summary>
         public readonly string Header;

         /// <summary>
         /// The model's default value; its type is the setting's type.
         /// </summary>
         public readonly object Default;

         /// <summary>
         /// The wire tokens, or null for a number sent as it is.
         /// </summary>
         public readonly string[] Tokens;
      }

      /// <summary>
      /// Wire tokens of an ON/OFF setting.
      /// </summary>
      protected static readonly string[] OnOff = { "OFF", "ON" };

      #endregion Settings table

      #region Private Members

      private readonly Setting[] _table;
      private readonly Dictionary<string, object> _values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
      private readonly InstrumentIdentity _identity = new InstrumentIdentity();
      private InstrumentConnection _connection;
      private string _address;

      #endregion Private Members

      #region Constructor

      /// <summary>
      /// Creates the model with its settings table, at the defaults.
      /// </summary>
      protected InstrumentModel(params Setting[] table)
      {
         _table = table;
         ResetSettings();
      }

      #endregion Constructor

      #region Properties and Events

      /// <summary>
      /// Raised when a setting of the model is changed through a property.
      /// </summary>
      internal event Action Changed;

      /// <summary>
      /// Address of the instrument; null or empty when there is none (simulation).
      /// </summary>
      public string Address
      {
         get { return _address; }
         set
         {
            if (value != _address)
            {
               Local();
               _address = value;
            }
         }
      }

      /// <summary>
      /// True when there is no instrument to talk to.
      /// </summary>
      public bool IsSimulation { get { return String.IsNullOrEmpty(_address); } }

      /// <summary>
      /// The instrument's identity, filled in from its *IDN? answer.
      /// </summary>
      internal InstrumentIdentity Identity { get { return _identity; } }

      #endregion Properties and Events

      #region Methods

      /// <summary>
      /// Reads a setting.
      /// </summary>
      protected T Get<T>(string header)
      {
         return (T)_values[header];
      }

      /// <summary>
      /// Changes a setting and tells the engine.
      /// </summary>
      protected void Set(string header, object value)
      {
         _values[header] = value;
         if (Changed != null)
            Changed();
      }

      /// <summary>
      /// Sends one command to the instrument.
      /// </summary>
      public void SendSCPI(string command)
      {
         Connection.Write(command);
      }

      /// <summary>
      /// Sends a query to the instrument and returns its answer.
      /// </summary>
      public string Query(string query)
      {
         return Connection.Query(query);
      }

      /// <summary>
      /// Checks that the instrument answers *IDN?, and keeps its identity; throws when it does not.
      /// </summary>
      public void TestIO()
      {
         string idn = Query("*IDN?");
         if (idn.Trim().Length == 0)
            throw new IOException("The instrument at " + _address + " did not answer *IDN?");
         _identity.Read(idn);
      }

      /// <summary>
      /// Presets the instrument.
      /// </summary>
      public void Preset()
      {
         SendSCPI("*RST");
      }

      /// <summary>
      /// Returns the instrument to local control by closing the connection; no command is sent.
      /// The next call opens the connection again.
      /// </summary>
      public void Local()
      {
         if (_connection != null)
            _connection.Dispose();
         _connection = null;
      }

      /// <summary>
      /// Sets the model's defaults; nothing is sent.
      /// </summary>
      public void ResetSettings()
      {
         foreach (Setting setting in _table)
            _values[setting.Header] = setting.Default;
      }

      /// <summary>
      /// Sends every setting of the model to the instrument.
      /// </summary>
      public void SyncDown()
      {
         foreach (string command in SettingCommands())
            SendSCPI(command);
      }

      /// <summary>
      /// Reads every setting of the model from the instrument.
      /// </summary>
      public virtual void SyncUp()
      {
         foreach (Setting setting in _table)
            _values[setting.Header] = Parse(setting, Query(setting.Header + "?"));
      }

      /// <summary>
      /// The "HEADER value" commands of the given settings, all of them when none are named.
      /// </summary>
      internal string[] SettingCommands(params string[] headers)
      {
         List<string> commands = new List<string>();
         foreach (Setting setting in _table)
         {
            if (headers.Length == 0 || Array.IndexOf(headers, setting.Header) >= 0)
               commands.Add(setting.Header + " " + Format(setting, _values[setting.Header]));
         }
         return commands.ToArray();
      }

      /// <summary>
      /// Restores settings from "HEADER value" commands, as SettingCommands wrote them; nothing
      /// is sent and no change is raised.
      /// </summary>
      internal void RestoreSettings(string[] commands)
      {
         foreach (string command in commands)
         {
            string[] parts = command.Split(new char[] { ' ' }, 2);
            Setting setting = Array.Find(_table, s => s.Header == parts[0]);
            if (setting != null)
               _values[setting.Header] = Parse(setting, parts[1]);
         }
      }

      private InstrumentConnection Connection
      {
         get
         {
            if (IsSimulation)
               throw new InvalidOperationException("There is no instrument: the current hardware system is a simulation system.");
            if (_connection == null)
               _connection = new InstrumentConnection(_address);
            return _connection;
         }
      }

      private static string Format(Setting setting, object value)
      {
         if (setting.Tokens == null)
            return Convert.ToDouble(value).ToString("R", CultureInfo.InvariantCulture);
         if (value is bool)
            return setting.Tokens[(bool)value ? 1 : 0];
         return setting.Tokens[Convert.ToInt32(value)];
      }

      private static object Parse(Setting setting, string reply)
      {
         reply = reply.Trim().Trim('"');
         if (setting.Tokens == null)
            return Double.Parse(reply, NumberStyles.Float, CultureInfo.InvariantCulture);

         int index = Array.FindIndex(setting.Tokens, t => String.Equals(t, reply, StringComparison.OrdinalIgnoreCase));
         // Instruments answer a boolean query with 0 or 1.
         if (index < 0 && setting.Default is bool && (reply == "0" || reply == "1"))
            index = reply == "1" ? 1 : 0;
         if (index < 0)
            throw new FormatException("Unexpected answer \"" + reply + "\" to " + setting.Header + "?");
         if (setting.Default is bool)
            return index == 1;
         if (setting.Default is Enum)
            return Enum.ToObject(setting.Default.GetType(), index);
         return index;
      }

      #endregion Methods
   }
}
