using System;

using Agilent.SignalStudio.Toolkit.CCW;
using System.Runtime.InteropServices;
using Agilent.SignalStudio.Toolkit.Engine;

namespace Agilent.SignalStudio.Toolkit
{
    /// <summary>
    /// Wrapper for all available products in library.
    /// 
    /// See Toolkit architecture diagram in the API documentation.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("77E0BA0D-D493-4533-B3EA-6A188C22E7A6")]
    public class Project : IProject
    {
        #region Private Members

        private CayenneModel _project;

        #endregion //Private Members

        #region Constructor/Destructor

        /// <summary>
        /// Constructor of the Project class.
        /// </summary>
        public Project()
        {
            // Registered before the model is built so that assembly loads triggered during
            // construction can be resolved.
            AssemblyResolver.Init();
            // Initialize must follow construction; the properties below assume an initialized
            // model.
            _project = new CayenneModel();
            _project.Initialize();
        }
        /// <summary>
        /// Destructor of the Project class.
        /// </summary>
        ~Project()
        {
        }
        #endregion Constructor/Destructor

        #region Properties

        /// <summary>
        /// Waveform playbacking wrapper for all options in console.
        /// </summary>
        public ToolKit Player
        {
            // A new ToolKit is built on each access from the current component.
            get { return new ToolKit(_project.GetCurrentComponent().CayenneEngine, _project.GetCurrentHwSystem()); }
        }        

        /// <summary>
        /// Returns the System Configuration wrapper object.
        /// </summary>
        public SystemConfiguration SystemConfiguration
        {
            // A new wrapper is built on each access over the same model, so wrappers share state.
            get { return new SystemConfiguration(_project); }
        }

        /// <summary>
        /// Name of the project.  Will be empty if not saved yet.
        /// </summary>
        public string ProjectName
        {
            // Empty until the project has been saved.
            get { return _project.ProjectName; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Method to create a new project.
        /// </summary>
        public void New()
        {
            _project.New();
        }

        /// <summary>
        /// Saves all current application settings to a new quick setup file.
        /// </summary>
        /// <param name="name">Quick setup name.</param>
        public void SaveAsQuickSetup(string name)
        {
            _project.SaveAsQuickSetup(name);
        }

        /// <summary>
        /// Opens an existing quick setup file to set all the current
        /// application settings.
        /// </summary>
        /// <param name="name">Quick setup name.</param>
        public void OpenQuickSetup(string name)
        {
            _project.OpenQuickSetup(name);
        }

        /// <summary>
        /// Opens an existing demo quick setup file to set all the current application settings.
        /// </summary>
        /// <param name="name">Quick setup name.</param>
        public void OpenDemoQuickSetup(string name)
        {
            _project.OpenDemoQuickSetup(name);
        }

        /// <summary>
        /// Saves all current application settings to a new settings file.
        /// </summary>
        /// <param name="name">Settings file name</param>
        public void SaveAsSettingsFile(string name)
        {
            _project.SaveAsSettingsFile(name);
        }
        /// <summary>
        /// Opens an existing settings file to set all the current
        /// application settings.
        /// </summary>
        /// <param name="name">Settings file name</param>
        public void OpenSettingsFile(string name)
        {
            _project.OpenSettingsFile(name);
        }

        /// <summary>
        /// Query if the named quick setup exists.
        /// <returns>Boolean of quick setup existence.</returns>
        /// </summary>
        /// <param name="name">Quick setup name.</param>
        public bool QuickSetupExists(string name)
        {
            return _project.QuickSetupExists(name);
        }

        /// <summary>
        /// Delete the named quick setup.
        /// <param name="name">Quick setup name.</param>
        /// </summary>
        public void DeleteQuickSetup(string name)
        {
            _project.DeleteQuickSetup(name);
        }

        /// <summary>
        /// Rename the named quick setup.
        /// </summary>
        /// <param name="currentName">Current quick setup name</param>
        /// <param name="newName">New quick setup name</param>
        public void RenameQuickSetup(string currentName, string newName)
        {
            _project.RenameQuickSetup(currentName, newName);
        }
        #endregion Methods
    }
}
