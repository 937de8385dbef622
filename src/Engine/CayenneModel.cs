namespace Agilent.SignalStudio.Toolkit.Engine
{
   using System;
   using System.Collections.Generic;
   using System.IO;
   using Agilent.BasebandStudio.HwSystem;
   using Agilent.SignalStudio.HwSystem;

   /// <summary>
   /// The project model: the engine component, the current hardware system, the database of saved
   /// hardware systems, and the quick setup and settings files. Its files live in the data
   /// folder, "Toolkit" in the user's local application data.
   /// </summary>
   public class CayenneModel
   {
      #region Private Members

      private const string SystemsFileName = "HwSystems.txt";
      private const string QuickSetupFolder = "QuickSetups";
      private const string SetupExtension = ".xml";

      private CayenneComponent _component;
      private Base_HwSystem _currentHwSystem;
      private List<Base_HwSystem> _hwSystems = new List<Base_HwSystem>();
      private string _projectName = "";

      #endregion Private Members

      #region Properties

      /// <summary>
      /// Name of the quick setup or settings file last saved or opened; "" until then.
      /// </summary>
      public string ProjectName { get { return _projectName; } }

      /// <summary>
      /// The folder that holds the system database and the quick setups.
      /// </summary>
      private static string DataFolder
      {
         get
         {
            // Without Create a missing local application data folder reads as "".
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Toolkit");
            Directory.CreateDirectory(folder);
            return folder;
         }
      }

      #endregion Properties

      #region Methods

      /// <summary>
      /// Creates the engine component, loads the system database and makes a simulation system
      /// current.
      /// </summary>
      public void Initialize()
      {
         _component = new CayenneComponent(new Cayenne());
         LoadHwSystems();
         SetCurrentHwSystem("1 Antenna", new Source_IntArb_HwSystem("Simulation", null));
      }

      /// <summary>
      /// The engine component.
      /// </summary>
      public CayenneComponent GetCurrentComponent()
      {
         return _component;
      }

      /// <summary>
      /// The current hardware system.
      /// </summary>
      public Base_HwSystem GetCurrentHwSystem()
      {
         return _currentHwSystem;
      }

      /// <summary>
      /// Makes a system current and hands its addresses and IQ inputs to the engine.
      /// </summary>
      /// <param name="slot">The slot the system takes; there is one.</param>
      /// <param name="system">The system.</param>
      public void SetCurrentHwSystem(string slot, Base_HwSystem system)
      {
         _currentHwSystem = system;
         Arb_HwSystem arbSystem = (Arb_HwSystem)system;
         Cayenne engine = _component.CayenneEngine;
         engine.App_SG_array[0].Address = arbSystem.SourceVisaResourceName;
         engine.App_Arb_array[0].Address = arbSystem.HasExtArb ? arbSystem.ArbVisaResourceName : arbSystem.SourceVisaResourceName;
         engine.App_SG_array[0].IQInputsEnumVal = !arbSystem.HasExtArb ? AppSG.IQInputsEnum.Internal :
            arbSystem.WBInput ? AppSG.IQInputsEnum.ExternalWideband : AppSG.IQInputsEnum.External;
      }

      /// <summary>
      /// Adds a system to the database, replacing one of the same name.
      /// </summary>
      public void AddHwSystem(Base_HwSystem system)
      {
         _hwSystems.RemoveAll(s => s.Name == system.Name);
         _hwSystems.Add(system);
         SaveHwSystems();
      }

      /// <summary>
      /// Removes a system from the database.
      /// </summary>
      public void DeleteHwSystem(string name)
      {
         _hwSystems.RemoveAll(s => s.Name == name);
         SaveHwSystems();
      }

      /// <summary>
      /// The system of the database with that name; throws when there is none.
      /// </summary>
      public Base_HwSystem GetHwSystemByName(string name)
      {
         Base_HwSystem system = _hwSystems.Find(s => s.Name == name);
         if (system == null)
            throw new ArgumentException("There is no hardware system named " + name + " in the database.");
         return system;
      }

      /// <summary>
      /// The names of the systems in the database.
      /// </summary>
      public string[] DiscoverHwSystems()
      {
         return _hwSystems.ConvertAll(s => s.Name).ToArray();
      }

      /// <summary>
      /// True when the database holds a system with that name.
      /// </summary>
      public bool HwSystemExists(string name)
      {
         return _hwSystems.Exists(s => s.Name == name);
      }

      /// <summary>
      /// Puts the engine back to its defaults; the project has no name.
      /// </summary>
      public void New()
      {
         _component.CayenneEngine.Reset();
         _projectName = "";
      }

      /// <summary>
      /// Saves all settings as a quick setup.
      /// </summary>
      public void SaveAsQuickSetup(string name)
      {
         CayenneSettings.Save(_component.CayenneEngine, QuickSetupPath(name));
         _projectName = name;
      }

      /// <summary>
      /// Restores all settings from a quick setup.
      /// </summary>
      public void OpenQuickSetup(string name)
      {
         CayenneSettings.Open(_component.CayenneEngine, QuickSetupPath(name));
         _projectName = name;
      }

      /// <summary>
      /// Restores all settings from a demo quick setup shipped in the Demo folder beside the
      /// assembly.
      /// </summary>
      public void OpenDemoQuickSetup(string name)
      {
         string folder = Path.Combine(Path.GetDirectoryName(typeof(CayenneModel).Assembly.Location), "Demo");
         CayenneSettings.Open(_component.CayenneEngine, Path.Combine(folder, name + SetupExtension));
         _projectName = name;
      }

      /// <summary>
      /// Saves all settings to the file name + ".000".
      /// </summary>
      public void SaveAsSettingsFile(string name)
      {
         CayenneSettings.Save(_component.CayenneEngine, name + ".000");
         _projectName = name;
      }

      /// <summary>
      /// Restores all settings from the file name + ".000".
      /// </summary>
      public void OpenSettingsFile(string name)
      {
         CayenneSettings.Open(_component.CayenneEngine, name + ".000");
         _projectName = name;
      }

      /// <summary>
      /// True when a quick setup of that name exists.
      /// </summary>
      public bool QuickSetupExists(string name)
      {
         return File.Exists(QuickSetupPath(name));
      }

      /// <summary>
      /// Deletes a quick setup.
      /// </summary>
      public void DeleteQuickSetup(string name)
      {
         File.Delete(QuickSetupPath(name));
      }

      /// <summary>
      /// Renames a quick setup.
      /// </summary>
      public void RenameQuickSetup(string currentName, string newName)
      {
         File.Move(QuickSetupPath(currentName), QuickSetupPath(newName));
      }

      private static string QuickSetupPath(string name)
      {
         return Path.Combine(DataFolder, QuickSetupFolder, name + SetupExtension);
      }

      /// <summary>
      /// Reads the system database: one line a system, its kind, name, source and arb addresses
      /// separated by tabs.
      /// </summary>
      private void LoadHwSystems()
      {
         string path = Path.Combine(DataFolder, SystemsFileName);
         if (!File.Exists(path))
            return;
         foreach (string line in File.ReadAllLines(path))
         {
            string[] fields = line.Split('\t');
            string source = fields[2].Length > 0 ? fields[2] : null;
            string arb = fields[3].Length > 0 ? fields[3] : null;
            if (fields[0] == "Internal")
               _hwSystems.Add(new Source_IntArb_HwSystem(fields[1], source));
            else if (fields[0] == "External")
               _hwSystems.Add(new SourceExtArb_HwSystem(fields[1], source, arb));
            else
               _hwSystems.Add(new SourceWBArb_HwSystem(fields[1], source, arb));
         }
      }

      private void SaveHwSystems()
      {
         List<string> lines = new List<string>();
         foreach (Arb_HwSystem system in _hwSystems)
         {
            string kind = !system.HasExtArb ? "Internal" : system.WBInput ? "ExternalWideband" : "External";
            lines.Add(kind + "\t" + system.Name + "\t" + system.SourceVisaResourceName + "\t" + system.ArbVisaResourceName);
         }
         File.WriteAllLines(Path.Combine(DataFolder, SystemsFileName), lines);
      }

      #endregion Methods
   }
}
