namespace Agilent.SignalStudio.Toolkit
{
   using System;
   using System.Linq;
   using Agilent.SignalStudio.Toolkit.Engine;
   using Agilent.BasebandStudio.HwSystem;
   using Agilent.SignalStudio.HwSystem;
   using System.Runtime.InteropServices;

   /// <summary>
   /// Represents the system configuration
   /// </summary>
   [ClassInterface(ClassInterfaceType.None)]
   [Guid("42F091BE-8E5B-4606-991B-248C6A0EBD2F")]
   public class SystemConfiguration : Agilent.SignalStudio.Toolkit.CCW.ISystemConfiguration
   {
      /// <summary>
      /// Saved hardware systems are stored, looked up and selected through this model.
      /// </summary>
      private CayenneModel _project;
      internal SystemConfiguration(CayenneModel project)
      {
         _project = project;
      }


      #region Public methods

      /// <summary>
      /// Adds a system to the database of systems with the given name
      /// </summary>
      /// <param name="name">The name of the system to save</param>
      /// <param name="systemInfo">The system to save</param>
      public void AddSystemToDatabase(string name, SystemInfo systemInfo)
      {
         // The built system is added to the saved set but not made current; SetCurrentSystem does
         // both.
         Base_HwSystem hwSystem = CreateHwSystem(name, systemInfo);
         _project.AddHwSystem(hwSystem);

      }

      /// <summary>
      /// Removes a system with a given name from the database
      /// </summary>
      /// <param name="name">The name of the system to remove</param>
      public void RemoveSystemFromDatabase(string name)
      {
         _project.DeleteHwSystem(name);
      }

      /// <summary>
      /// Sets the current system from the database
      /// </summary>
      /// <param name="name">The name of the system from the database to set as the current system</param>
      public void SetCurrentSystemFromDatabase(string name)
      {
         Base_HwSystem hwSystem = _project.GetHwSystemByName(name);
         // The current system is always set under the fixed "1 Antenna" slot, so this API supports
         // only single-antenna configurations.
         _project.SetCurrentHwSystem("1 Antenna", hwSystem);
      }

      /// <summary>
      /// Configures the system to a specific address
      /// </summary>
      /// <param name="name">The name of the system to set as the current system</param>
      /// <param name="system">The system to set as the current system</param>
      public void SetCurrentSystem(string name, SystemInfo system)
      {
         // The system is saved as well as selected, so calling this also adds or updates an entry
         // under the given name.
         Base_HwSystem hwSystem = CreateHwSystem(name, system);
         _project.AddHwSystem(hwSystem);
         _project.SetCurrentHwSystem("1 Antenna", hwSystem);
      }

      /// <summary>
      /// Reads the current system addresses
      /// </summary>
      /// <returns>The system addresses from the current system</returns>
      public SystemInfo GetCurrentSystemInfo()
      {
         Base_HwSystem hwSystem = _project.GetCurrentHwSystem();
         return CreateSystemInfo(hwSystem);
      }

      /// <summary>
      /// Returns all of the systems stored in the database
      /// </summary>
      /// <returns>An array containing all of the system names</returns>
      public string[] DiscoverSystemNames()
      {
         return _project.DiscoverHwSystems();
      }

      /// <summary>
      /// Determins if a system is contained in the database
      /// </summary>
      /// <param name="name">The name of the system to search for</param>
      /// <returns>True if the system name exists</returns>
      public bool SystemExists(string name)
      {
         return _project.HwSystemExists(name);
      }

      #endregion

      /// <summary>
      /// Only Arb_HwSystem instances fill in fields; any other system type gives a SystemInfo with
      /// null addresses and the default IQInputs value.
      /// </summary>
      private SystemInfo CreateSystemInfo(Base_HwSystem hwSystem)
      {
         SystemInfo systemInfo = new SystemInfo();

         if (hwSystem is Arb_HwSystem arbSystem)
         {
            systemInfo.SignalGeneratorAddress = arbSystem.SourceVisaResourceName;
            // With an external arb the arb address comes from its own resource, and the wideband
            // flag picks between the two external input types.
            if (arbSystem.HasExtArb)
            {
               systemInfo.ArbGeneratorAddress = arbSystem.ArbVisaResourceName;

               if (arbSystem.WBInput)
               {
                  systemInfo.IQInputs = IqInputs.ExternalWideband;
               }
               else
               {
                  systemInfo.IQInputs = IqInputs.External;
               }

            }
            else
            {
               // With the internal arb the source acts as its own arb, so both addresses come out
               // the same.
               systemInfo.ArbGeneratorAddress = arbSystem.SourceVisaResourceName;
               systemInfo.IQInputs = IqInputs.Internal;
            }
         }
         return systemInfo;
      }

      /// <summary>
      /// CreateHwSystem writes back into the caller's SystemInfo: for internal IQ the arb address
      /// is overwritten with the generator address.
      /// </summary>
      private Base_HwSystem CreateHwSystem(string name, SystemInfo system)
      {
         Base_HwSystem hwSystem = null;

         // The arb address is overwritten only when the generator address is non-empty, because
         // the ArbGeneratorAddress setter ignores null and empty strings.
         if (system.IQInputs == IqInputs.Internal)
         {
            system.ArbGeneratorAddress = system.SignalGeneratorAddress;
         }

         if (system.IQInputs == IqInputs.Internal)
         {
            hwSystem = new Source_IntArb_HwSystem(name, system.SignalGeneratorAddress);
         }
         else if (system.IQInputs == IqInputs.External)
         {
            hwSystem = new SourceExtArb_HwSystem(name, system.SignalGeneratorAddress, system.ArbGeneratorAddress);
         }
         else
         {
            hwSystem = new SourceWBArb_HwSystem(name, system.SignalGeneratorAddress, system.ArbGeneratorAddress);
         }
         return hwSystem;
      }
   }



}
