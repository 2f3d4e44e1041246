/*
 * Reads two config files copied next to the test assembly with XmlSerializer and checks that each
 * has the expected name, a version string that System.Version accepts, and a dependency list.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using HostPreview.View.Utils;
using Xunit;

namespace HostPreview.Tests
{
    public class ConfigFileTests
    {
        [Fact]
        public void ShippedThemeAndSkinConfigsLoad()
        {
            var theme = Read<ThemeConfig>("HostPreview.Theme.cfg");
            Assert.Equal("HostPreview.View", theme.Name);
            // new Version throws on null or text it can't parse, so a bad version fails the test
            // with that exception rather than through NotNull.
            Assert.NotNull(new Version(theme.VersionNumber));
            Assert.NotNull(theme.Dependencies);

            var skin = Read<SkinConfig>("HostPreview.DraroRo.Skin.skin.cfg");
            Assert.Equal("HostPreview.DraroRo.Skin", skin.Name);
            Assert.NotNull(new Version(skin.VersionNumber));
            Assert.NotNull(skin.Dependencies);
        }

        private static T Read<T>(string fileName)
        {
            using (var reader = new StreamReader(Path.Combine(AppContext.BaseDirectory, fileName)))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}
