using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace HostPreview.Common
{
    /// <summary>
    /// The job file that the driver hands to HostPreview: the page to show, the job's settings and the choices
    /// </summary>
    [Serializable]
    [XmlRoot("PreviewJob", Namespace = "", IsNullable = false)]
    public class PreviewJob
    {
        #region Properties

        /// <summary>
        /// Gets or sets the rendered page's image: a path relative to the job file's folder, or absolute.
        /// </summary>
        public string PreviewImage { get; set; }

        /// <summary>
        /// Gets or sets the document size.
        /// </summary>
        public string DocumentSize { get; set; }

        /// <summary>
        /// Gets or sets the orientation.
        /// </summary>
        public string Orientation { get; set; }

        /// <summary>
        /// Gets or sets the scale.
        /// </summary>
        public string Scale { get; set; }

        /// <summary>
        /// Gets or sets the rotation.
        /// </summary>
        public string Rotation { get; set; }

        /// <summary>
        /// Gets or sets the paper source.
        /// </summary>
        public string PaperSource { get; set; }

        /// <summary>
        /// Gets or sets the layout.
        /// </summary>
        public string Layout { get; set; }

        /// <summary>
        /// Gets or sets the number of copies.
        /// </summary>
        public string Copies { get; set; }

        /// <summary>
        /// Gets or sets the print quality.
        /// </summary>
        public string Quality { get; set; }

        /// <summary>
        /// Gets or sets the colour mode.
        /// </summary>
        public string ColorMode { get; set; }

        /// <summary>
        /// Gets or sets the collate setting.
        /// </summary>
        public string Collate { get; set; }

        /// <summary>
        /// Gets or sets the horizontal cutter setting.
        /// </summary>
        public string HorizontalCutter { get; set; }

        /// <summary>
        /// Gets or sets the page order.
        /// </summary>
        public string JobPageOrder { get; set; }

        /// <summary>
        /// Gets or sets the media type.
        /// </summary>
        public string MediaType { get; set; }

        /// <summary>
        /// Gets or sets the RGB colour management.
        /// </summary>
        public string RgbColorManagement { get; set; }

        /// <summary>
        /// Gets or sets the job alignment.
        /// </summary>
        public string JobAlignment { get; set; }

        /// <summary>
        /// Gets or sets the scales the user can choose from.
        /// </summary>
        public List<string> Scales { get; set; }

        /// <summary>
        /// Gets or sets the rotations the user can choose from.
        /// </summary>
        public List<string> Rotations { get; set; }

        /// <summary>
        /// Gets or sets the paper sources the user can choose from.
        /// </summary>
        public List<string> PaperSources { get; set; }

        /// <summary>
        /// Gets or sets the colour modes the user can choose from.
        /// </summary>
        public List<string> ColorModes { get; set; }

        #endregion

        /// <summary>
        /// Reads a job file
        /// </summary>
        public static PreviewJob Load(string jobFilePath)
        {
            using (var fileReader = new StreamReader(jobFilePath))
            {
                return (PreviewJob)new XmlSerializer(typeof(PreviewJob)).Deserialize(fileReader);
            }
        }

        /// <summary>
        /// Writes the job to its file
        /// </summary>
        public void Save(string jobFilePath)
        {
            using (var fileWriter = new StreamWriter(jobFilePath))
            {
                new XmlSerializer(typeof(PreviewJob)).Serialize(fileWriter, this);
            }
        }
    }
}
