using System;
using System.Reflection;

namespace Agilent.SignalStudio.Toolkit
{
    /// <summary>
    /// Resolves assembly load requests against the assemblies already
    /// loaded in the current application domain.
    /// </summary>
    class AssemblyResolver
    {
        #region Private Members

        /// <summary>
        /// Static, so there is one registration per AppDomain for the life of the process.
        /// </summary>
        private static bool initialized;

        #endregion //Private Members

        #region Methods

        /// <summary>
        /// Registers the assembly resolve handler once.
        /// </summary>
        public static void Init()
        {
            // Guards against attaching the handler twice when Init is called from every Project
            // constructor.
            if (!initialized)
            {
                AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
                initialized = true;
            }
        }

        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                // Only an exact full-name match counts, including version, culture and public key
                // token; anything else falls through to null.
                if (assembly.FullName == args.Name)
                    return assembly;
            }
            // Returning null lets the runtime report the load failure as usual.
            return null;
        }

        #endregion //Methods
    }
}
