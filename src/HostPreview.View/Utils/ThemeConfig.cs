using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace HostPreview.View.Utils
{
    /// <summary>
    /// Read from XML whose root element is ThemeConfig in no namespace. Dependencies is a
    /// Dependencies element holding one Dependency string per entry. Elements missing from the file
    /// leave their properties null, including the Dependencies list.
    /// </summary>
    [Serializable]
    [XmlRoot("ThemeConfig", Namespace="", IsNullable=false)]
    public class ThemeConfig
    {
        #region Properties

        /// <summary>
        /// Gets or sets the name of the skin's assembly file.
        /// </summary>
        [XmlElement]
        public string AssemblyFileName { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        [XmlElement]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the entry point of the theme.
        /// </summary>
        [XmlElement]
        public string EntryPoint { get; set; }

        /// <summary>
        /// Gets or sets the name of the interface's assembly file.
        /// </summary>
        [XmlElement]
        public string InterfaceFileName { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [XmlElement]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the skin dependencies.
        /// </summary>
        [XmlArray("Dependencies")]
        [XmlArrayItem("Dependency", typeof(String))]
        public List<string> Dependencies { get; set; }

        /// <summary>
        /// Gets or sets the version number.
        /// </summary>
        [XmlElement]
        public string VersionNumber { get; set; }

        #endregion
    }
}
