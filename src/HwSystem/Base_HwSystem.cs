namespace Agilent.BasebandStudio.HwSystem
{
   using System;

   /// <summary>
   /// A named hardware system: the set of instruments that one setup drives.
   /// </summary>
   public abstract class Base_HwSystem
   {
      private string _name;

      /// <summary>
      /// Creates a hardware system with the given name.
      /// </summary>
      protected Base_HwSystem(string name)
      {
         _name = name;
      }

      /// <summary>
      /// The name the system is saved under.
      /// </summary>
      public string Name { get { return _name; } }

      /// <summary>
      /// True when the system has no instrument to talk to.
      /// </summary>
      public abstract bool IsSimulation { get; }
   }
}
