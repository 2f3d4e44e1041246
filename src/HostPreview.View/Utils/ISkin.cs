using System.Collections.Generic;
using System.Windows;

namespace HostPreview.View.Utils
{
    /// <summary>
    /// Represents a Skin:
    /// * Validates the presence of all dependencies
    /// * Loads the Skin's Resources
    /// </summary>
    /// <remarks>
    /// FXCop Rule CA1822 means to make these properties static. Not recommended to use static members.
    /// </remarks>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Static Members not recommended to use")]
    public interface ISkin
    {
        #region Properties

        /// <summary>
        /// Gets the name of the skin's assembly file.
        /// </summary>
        string AssemblyFileName { get; }

        /// <summary>
        /// Gets the skin dependencies.
        /// </summary>
        IList<ISkin> Dependencies { get; }

        /// <summary>
        /// Gets the description.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Gets the entry point of the theme.
        /// </summary>
        string EntryPoint { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is loaded.
        /// </summary>
        bool IsLoaded { get; }

        /// <summary>
        /// Gets the name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the skins resource dictionary
        /// </summary>
        ResourceDictionary Resources { get; }

        /// <summary>
        /// Gets the version number.
        /// </summary>
        System.Version VersionNumber { get; }
        #endregion

        #region Methods

        /// <summary>
        /// Loads the theme if it isn't already loaded.
        /// </summary>
        /// <exception cref="ArgumentNullException">If no dependencies were set.</exception>
        /// <exception cref="SkinDependencyLoadException">
        /// If any dependency for this theme can't be loaded 
        /// - <see cref="SkinDependencyLoadException.DependencyType"/>
        /// </exception>
        /// <exception cref="SkinLoadException">If there is an error in loading the dependency.</exception>
        void Load();
        #endregion
    }
}
