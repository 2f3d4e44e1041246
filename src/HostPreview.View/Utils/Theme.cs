using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using System.Windows;

namespace HostPreview.View.Utils
{
    public class Theme
    {
        private readonly string m_currentDirectory;
        private readonly SkinManager m_skinManager = new SkinManager();

        /// <summary>
        /// Parses the config file right away, so XML or version-format errors surface here. The
        /// theme assembly is not touched until Load.
        /// </summary>
        public Theme(string configFilePath)
        {
            if (configFilePath == null)
            {
                throw new ArgumentNullException("configFilePath");
            }

            if (!File.Exists(configFilePath))
            {
                throw new ArgumentException("The file does not exist");
            }

            // Load resolves AssemblyFileName against this directory, not against the working
            // directory.
            m_currentDirectory = Path.GetDirectoryName(configFilePath);

            ReadThemeConfigFile(configFilePath);

            IsLoaded = false;
        }
        /// <summary>
        /// Gets a value indicating whether [is loaded].
        /// </summary>
        /// <value><c>true</c> if [is loaded]; otherwise, <c>false</c>.</value>
        public bool IsLoaded { get; private set; }
        /// <summary>
        /// Gets or sets the name of the assembly file.
        /// </summary>
        /// <value>The name of the assembly file.</value>
        public string AssemblyFileName { get; set; }
        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description { get; set; }
        /// <summary>
        /// Gets or sets the entry point.
        /// </summary>
        /// <value>The entry point.</value>
        public string EntryPoint { get; set; }
        /// <summary>
        /// Gets or sets the name of the interface file.
        /// </summary>
        /// <value>The name of the interface file.</value>
        public string InterfaceFileName { get; set; }
        /// <summary>
        /// Gets or sets the interface.
        /// </summary>
        /// <value>The interface.</value>
        public ResourceDictionary Interface { get; set; }
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }
        /// <summary>
        /// Gets or sets the version number.
        /// </summary>
        /// <value>The version number.</value>
        public Version VersionNumber { get; set; }        
        /// <summary>
        /// Gets or sets the dependencies.
        /// </summary>
        /// <value>The dependencies.</value>
        public IList<string> Dependencies { get; set; }
        /// <summary>
        /// Gets or sets the resources.
        /// </summary>
        /// <value>The resources.</value>
        public ResourceDictionary Resources { get; set; }
        /// <summary>
        /// Gets the skins.
        /// </summary>
        /// <value>The skins.</value>
        public SkinManager Skins
        {
            get { return m_skinManager; }
        }
        /// <summary>
        /// Loads this instance.
        /// </summary>
        public void Load()
        {
            // Load runs at most once per instance, so later Apply calls reuse the same Resources
            // object.
            if (IsLoaded)
            {
                return;
            }

            // The assembly must be loaded before the component URIs below can resolve. Those URIs
            // use Name as the assembly short name, so Name has to match it.
            Assembly.LoadFrom(Path.Combine(m_currentDirectory, AssemblyFileName));
            // The cast yields null when the XAML root is not a ResourceDictionary.
            Resources = Application.LoadComponent(CompoundThemeEntryPointUri()) as ResourceDictionary;
            Interface = Application.LoadComponent(CompoundThemeInterfaceUri()) as ResourceDictionary;
            // This is set only after both dictionaries have loaded. If either load throws, the
            // next call tries everything again.
            IsLoaded = true;
        }
        /// <summary>
        /// Applies to application.
        /// </summary>
        public void ApplyToApplication()
        {
            Apply(Application.Current.Resources);
        }
        /// <summary>
        /// Applies to application with dependencies.
        /// </summary>
        public void ApplyToApplicationWithDependencies()
        {
            // Passing false makes Apply merge the dependency skins as well.
            Apply(Application.Current.Resources, false);
        }
        /// <summary>
        /// Applies to dictionary.
        /// </summary>
        /// <param name="dictionary">The dictionary.</param>
        /// <param name="ignoreDependencies">if set to <c>true</c> [ignore dependencies].</param>
        public void Apply(ResourceDictionary dictionary, bool ignoreDependencies = true)
        {
            if (dictionary == null)
            {
                throw new ArgumentNullException("dictionary");
            }

            // This check runs before Load, so Resources can still be unset on first use. Once the
            // theme is loaded, merging the same instance twice into one dictionary is rejected.
            if (dictionary.MergedDictionaries.Contains(Resources))
            {
                throw new ArgumentException("skin was previously loaded on dictionary.");
            }

            // Dependencies go in before the theme's own Resources. In WPF merged lookup, a
            // dictionary added later wins on duplicate keys.
            if (!ignoreDependencies && Dependencies != null && Dependencies.Any())
            {
                ApplyThemeDependencies(dictionary);
            }

            Load();
            // Only Resources is merged. Interface is loaded but stays available only through its
            // property.
            dictionary.MergedDictionaries.Add(Resources);
        }
        /// <summary>
        /// Releases from application.
        /// </summary>
        public void ReleaseFromApplication()
        {
            Release(Application.Current.Resources);
        }
        /// <summary>
        /// Releases the specified dictionary.
        /// </summary>
        /// <param name="dictionary">The dictionary.</param>
        /// <exception cref="System.ArgumentNullException">dictionary</exception>
        /// <exception cref="System.ArgumentException">Theme was not previously loaded on dictionary.</exception>
        public void Release(ResourceDictionary dictionary)
        {
            if (dictionary == null)
            {
                throw new ArgumentNullException("dictionary");
            }

            // Removal matches this exact Resources instance. The assembly and any dependency skins
            // stay in place.
            if (!dictionary.MergedDictionaries.Contains(Resources))
            {
                throw new ArgumentException("Theme was not previously loaded on dictionary.");
            }
            
            dictionary.MergedDictionaries.Remove(Resources);
        }
        /// <summary>
        /// Compounds the theme entry point URI.
        /// </summary>
        /// <returns>Uri.</returns>
        private Uri CompoundThemeEntryPointUri()
        {
            // For example, Name "Dark" and EntryPoint "Themes/Main.xaml" give
            // "/Dark;component/Themes/Main.xaml".
            return new Uri("/" + Name + ";component/" + EntryPoint, UriKind.Relative);
        }
        /// <summary>
        /// Compounds the theme interface URI.
        /// </summary>
        /// <returns>Uri.</returns>
        private Uri CompoundThemeInterfaceUri()
        {
            return new Uri("/" + Name + ";component/" + InterfaceFileName, UriKind.Relative); 
        }
        /// <summary>
        /// Reads the theme configuration file.
        /// </summary>
        /// <param name="configFilePath">The configuration file path.</param>
        private void ReadThemeConfigFile(string configFilePath)
        {
            var xmlSerializer = new XmlSerializer(typeof(ThemeConfig));
            using (var fileReader = new StreamReader(configFilePath))
            {
                var themeConfig = (ThemeConfig)xmlSerializer.Deserialize(fileReader);
                ParseThemeConfig(themeConfig);
            }
        }
        /// <summary>
        /// Parses the theme configuration.
        /// </summary>
        /// <param name="themeConfig">The theme configuration.</param>
        private void ParseThemeConfig(ThemeConfig themeConfig)
        {
            AssemblyFileName = themeConfig.AssemblyFileName;
            Description = themeConfig.Description;
            EntryPoint = themeConfig.EntryPoint;
            Name = themeConfig.Name;
            // This throws for null or malformed text. It expects two to four numeric parts, such
            // as "1.2.0".
            VersionNumber = new Version(themeConfig.VersionNumber);
            InterfaceFileName = themeConfig.InterfaceFileName;
            ReadDependenciesConfig(themeConfig);
        }
        /// <summary>
        /// Reads the dependencies configuration.
        /// </summary>
        /// <param name="themeConfig">The theme configuration.</param>
        private void ReadDependenciesConfig(ThemeConfig themeConfig)
        {
            // Each call starts a fresh list instead of appending to the previous one.
            Dependencies = new List<string>();
            foreach (var dependency in themeConfig.Dependencies)
            {
                Dependencies.Add(dependency);
            }
        }

        
        /// <summary>
        /// Applies the skins the theme depends on.
        /// </summary>
        /// <param name="dictionary">The dictionary.</param>
        private void ApplyThemeDependencies(ResourceDictionary dictionary)
        {
            // Skins are applied in the order the config file lists them.
            foreach (var skin in Dependencies)
            {
                m_skinManager.ApplySkinByName(skin, dictionary);
            }
        }
    }
}
