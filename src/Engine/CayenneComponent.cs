namespace Agilent.SignalStudio.Toolkit.Engine
{
   using System;

   /// <summary>
   /// A component of the model: one engine.
   /// </summary>
   public class CayenneComponent
   {
      private Cayenne _cayenneEngine;

      /// <summary>
      /// Creates the component around its engine.
      /// </summary>
      public CayenneComponent(Cayenne cayenneEngine)
      {
         _cayenneEngine = cayenneEngine;
      }

      /// <summary>
      /// The component's engine.
      /// </summary>
      public Cayenne CayenneEngine { get { return _cayenneEngine; } }
   }
}
