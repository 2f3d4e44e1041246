/*
 * Catalogs skins found as *.skin.cfg files and merges or removes their resource dictionaries,
 * dependencies included. The constructor scans the executing assembly's folder, and AddSkinsFolder
 * adds other folders to the same catalog. Entries are keyed by name and version, and
 * AvailableSkins lists the keys in discovery order. The static Apply and Release methods recurse
 * through Dependencies so that each dependency is merged before, and removed before, the skin that
 * needs it. The instance methods first resolve a skin by key or by name.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace HostPreview.View.Utils
{
    public class SkinManager
    {
        private const string SkinIdSeparator = "@";
        /// <summary>
        /// Holds the same keys as m_skinsCatalog in insertion order; AddSkinToCatalog is the only
        /// place either is filled, so the two stay in step.
        /// </summary>
        private readonly Collection<string> m_availableSkins = new Collection<string>();
        private readonly Dictionary<string, ISkin> m_skinsCatalog = new Dictionary<string, ISkin>();

        public SkinManager()
        {
            // GetDirectoryName returns null only for a root or null path, in which case the
            // working directory is scanned instead.
            string currentExecutablePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase) ??
                                           Environment.CurrentDirectory;
            AddSkinsFolder(new Uri(currentExecutablePath, UriKind.RelativeOrAbsolute));
        }

        public ICollection<string> AvailableSkins
        {
            get { return m_availableSkins; }
        }

        public static void ApplySkinToApplication(ISkin skin)
        {
            ApplySkin(skin, Application.Current.Resources);
        }

        public static void ApplySkin(ISkin skin, ResourceDictionary dictionary)
        {
            if (skin == null)
            {
                throw new ArgumentNullException("skin");
            }

            if (dictionary == null)
            {
                throw new ArgumentNullException("dictionary");
            }

            // Reapplying a skin already merged into this dictionary throws; because dependencies
            // recurse, a dependency that is already merged throws too.
            if (dictionary.MergedDictionaries.Contains(skin.Resources))
            {
                throw new ArgumentException("skin was previously loaded on dictionary.");
            }

            // Dependencies are merged before the skin itself, so in WPF's lookup the skin's later
            // dictionary wins over theirs for duplicate keys.
            ApplySkinDependencies(skin, dictionary);
            if (!skin.IsLoaded)
            {
                skin.Load();
            }

            // Resources is set by Load, so the merged dictionary is the one loaded from the skin's
            // entry point.
            dictionary.MergedDictionaries.Add(skin.Resources);
        }

        public static void ReleaseSkinFromApplication(ISkin skin)
        {
            ReleaseSkin(skin, Application.Current.Resources);
        }

        public static void ReleaseSkin(ISkin skin, ResourceDictionary dictionary)
        {
            if (skin == null)
            {
                throw new ArgumentNullException("skin");
            }

            if (dictionary == null)
            {
                throw new ArgumentNullException("dictionary");
            }

            if (!dictionary.MergedDictionaries.Contains(skin.Resources))
            {
                throw new ArgumentException("skin was not previously loaded on dictionary.");
            }

            // Dependencies are removed recursively first; each must still be merged, or its
            // ArgumentException stops the release before this skin is removed.
            ReleaseSkinDependencies(skin, dictionary);
            dictionary.MergedDictionaries.Remove(skin.Resources);
        }

        public void AddSkinsFolder(Uri skinsPath)
        {
            if (skinsPath == null)
            {
                throw new ArgumentNullException("skinsPath");
            }
            // The constructor hands in the CodeBase folder (file:\C:\dir), never well formed; its AbsolutePath is the folder
            if (skinsPath.IsWellFormedOriginalString())
            {
                throw new ArgumentException("skinsPath references a malformed Uri");
            }

            // AbsolutePath comes back percent-escaped, so a space reads as %20; unescaping
            // restores it before the path reaches the file system.
            Discovery(Uri.UnescapeDataString(skinsPath.AbsolutePath));
        }

        public ISkin RetrieveSkinByKey(string skinKey)
        {
            // An empty key is rejected with ArgumentNullException just like null.
            if (string.IsNullOrEmpty(skinKey))
            {
                throw new ArgumentNullException("skinKey");
            }
            ISkin foundSkin = null;
            // An unknown key yields null, not an exception; ApplySkinToApplicationByKey then fails
            // in ApplySkin with ArgumentNullException.
            if (m_skinsCatalog.ContainsKey(skinKey))
            {
                foundSkin = m_skinsCatalog[skinKey];
            }
            return foundSkin;
        }

        public ISkin RetrieveSkinByName(string skinName)
        {
            if (string.IsNullOrEmpty(skinName))
            {
                throw new ArgumentNullException("skinName");
            }
            return m_skinsCatalog.Where(skin => skinName.Contains(skin.Value.Name)).Select(skin => skin.Value).
                FirstOrDefault();
        }

        public void ApplySkinToApplicationByName(string skinName)
        {
            ApplySkin(RetrieveSkinByName(skinName), Application.Current.Resources);
        }

        public void ApplySkinByName(string skinName, ResourceDictionary dictionary)
        {
            ApplySkin(RetrieveSkinByName(skinName), dictionary);
        }

        public void ApplySkinToApplicationByKey(string skinKey)
        {
            ApplySkin(RetrieveSkinByKey(skinKey), Application.Current.Resources);
        }

        private static void ApplySkinDependencies(ISkin skin, ResourceDictionary dictionary)
        {
            foreach (ISkin dependency in skin.Dependencies)
            {
                ApplySkin(dependency, dictionary);
            }
        }

        private static void ReleaseSkinDependencies(ISkin skin, ResourceDictionary dictionary)
        {
            foreach (ISkin dependency in skin.Dependencies)
            {
                ReleaseSkin(dependency, dictionary);
            }
        }

        private static string CompoundSkinIdentifier(ISkin skin)
        {
            // Version.ToString prints only the parts given, so "1.2" and "1.2.0" give different
            // keys and both can be cataloged.
            return skin.Name + SkinIdSeparator + skin.VersionNumber;
        }

        private void Discovery(string skinsPath)
        {
            // Scans only the top directory, with no subfolders.
            string[] detectedSkins = Directory.GetFiles(skinsPath, "*.skin.cfg");
            foreach (string skinConfigFilePath in detectedSkins)
            {
                // A relative Uri keeps a drive path (C:\dir\x.skin.cfg) as it is
                var skin = new Skin(new Uri(skinConfigFilePath, UriKind.Relative));
                string skinKey = CompoundSkinIdentifier(skin);
                // Every config is fully read, but on a duplicate key the first skin found is kept
                // and later ones are dropped.
                if (!IsTheSkinAddedPreviously(skinKey))
                {
                    AddSkinToCatalog(skinKey, skin);
                }
            }
        }

        private void AddSkinToCatalog(string skinKey, ISkin skin)
        {
            m_skinsCatalog.Add(skinKey, skin);
            AvailableSkins.Add(skinKey);
        }

        private bool IsTheSkinAddedPreviously(string skinKey)
        {
            return RetrieveSkinByKey(skinKey) != null;
        }
    }
}
