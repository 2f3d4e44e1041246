/*
 * Reads a skin's XML config, builds a skin object for each dependency config it names, and loads
 * the skin on demand as a WPF resource dictionary. The public and private constructors both record
 * the config's directory and deserialize the file. The private constructor is used for each
 * dependency, so reading one config reads its whole dependency tree. Resources stays unset until
 * Load runs, and Load handles dependencies first, then the skin's assembly, then the XAML entry
 * point inside it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using System.Windows;

namespace HostPreview.View.Utils
{
    public class Skin : ISkin
    {
        /// <summary>
        /// Directory of this skin's config file, which is the base for both AssemblyFileName and
        /// every dependency config path.
        /// </summary>
        private readonly string m_currentDirectory;

        public Skin(Uri configFilePath)
        {
            if (configFilePath == null)
            {
                throw new ArgumentNullException("configFilePath");
            }
            // Discovery hands in a plain path (C:\dir\x.skin.cfg), never well formed; a well-formed Uri's ToString() is no path to read
            if (configFilePath.IsWellFormedOriginalString())
            {
                throw new ArgumentException("configFilePath references a malformed Uri");
            }
            m_currentDirectory = Path.GetDirectoryName(configFilePath.ToString());
            ReadSkinConfigFile(configFilePath.ToString());
        }

        /// <summary>
        /// Used only for dependency paths already combined with the parent's directory, so no Uri
        /// checks are needed here.
        /// </summary>
        private Skin(string configFilePath)
        {
            m_currentDirectory = Path.GetDirectoryName(configFilePath);
            ReadSkinConfigFile(configFilePath);
        }

        public string AssemblyFileName { get; set; }
        public IList<ISkin> Dependencies { get; set; }
        public string Description { get; set; }
        public string EntryPoint { get; set; }
        public bool IsLoaded { get; private set; }
        public string Name { get; set; }
        public ResourceDictionary Resources { get; set; }
        public Version VersionNumber { get; set; }

        /// <summary>
        /// IsLoaded makes repeated calls no-ops; ParseSkinConfig sets it false, so a freshly read
        /// skin always loads on its first call.
        /// </summary>
        public void Load()
        {
            if (!IsLoaded)
            {
                // Dependencies load first, each recursing into its own dependencies, so their
                // assemblies are present before this skin's XAML is resolved.
                LoadSkinDependencies();
                // The assembly must be in the AppDomain before the component URI below can
                // resolve, since that URI names the assembly by its short name.
                Assembly.LoadFrom(Path.Combine(m_currentDirectory, AssemblyFileName));
                Resources = Application.LoadComponent(CompoundSkinEntryPointUri()) as ResourceDictionary;
                IsLoaded = true;
            }
        }

        private Uri CompoundSkinEntryPointUri()
        {
            // Builds a relative pack path such as Name "Dark" and EntryPoint "Skin.xaml" giving
            // "/Dark;component/Skin.xaml", so Name must equal the assembly's short name.
            return new Uri("/" + Name + ";component/" + EntryPoint, UriKind.Relative);
        }

        private void LoadSkinDependencies()
        {
            foreach (ISkin dependency in Dependencies)
            {
                dependency.Load();
            }
        }

        private void ParseSkinConfig(SkinConfig skinConfig)
        {
            AssemblyFileName = skinConfig.AssemblyFileName;
            Description = skinConfig.Description;
            EntryPoint = skinConfig.EntryPoint;
            Name = skinConfig.Name;
            // new Version needs text such as "1.2.0"; missing or malformed text throws, and the
            // constructor fails with it.
            VersionNumber = new Version(skinConfig.VersionNumber);
            ReadDependenciesConfig(skinConfig);
            IsLoaded = false;
        }

        private void ReadDependenciesConfig(SkinConfig skinConfig)
        {
            Dependencies = new List<ISkin>();
            foreach (var dependency in skinConfig.Dependencies)
            {
                // A dependency entry such as "base.skin.cfg" becomes "<this config's
                // directory>\base.skin.cfg", and its config is read right away.
                Dependencies.Add(new Skin(Path.Combine(m_currentDirectory, dependency)));
            }
        }

        private void ReadSkinConfigFile(string configFilePath)
        {
            var xmlSerializer = new XmlSerializer(typeof(SkinConfig));
            // The reader is disposed as soon as deserialization and parsing finish, so the config
            // file is not held open.
            using (var fileReader = new StreamReader(configFilePath))
            {
                var skinConfig = (SkinConfig)xmlSerializer.Deserialize(fileReader);
                ParseSkinConfig(skinConfig);
            }
        }
    }
}
