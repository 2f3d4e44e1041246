/*
 * Defines the XML shape read by Skin: a SkinConfig root with no namespace, plain text elements,
 * and a Dependencies list whose entries name further config files.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace HostPreview.View.Utils
{
    [Serializable]
    [XmlRoot("SkinConfig", Namespace = "", IsNullable = false)]
    public class SkinConfig
    {
        [XmlElement]
        public string AssemblyFileName { get; set; }
        /// <summary>
        /// Serialized as
        /// &lt;Dependencies&gt;&lt;Dependency&gt;base.skin.cfg&lt;/Dependency&gt;&lt;/Dependencies&gt;,
        /// and each entry is resolved against the parent config's directory.
        /// </summary>
        [XmlArray("Dependencies")]
        [XmlArrayItem("Dependency", typeof(string))]
        public List<string> Dependencies { get; set; }
        [XmlElement]
        public string Description { get; set; }
        [XmlElement]
        public string EntryPoint { get; set; }
        [XmlElement]
        public string Name { get; set; }
        /// <summary>
        /// Kept as text; Skin turns it into a Version, so a value like "1.2.0" is required.
        /// </summary>
        [XmlElement]
        public string VersionNumber { get; set; }
    }
}
