/*
 * Checks the chip catalogue and the program-mode list against fixed data. With the external file
 * absent, XmlHelper reads its embedded catalogue. When Help/Key/Configs.xml exists under the
 * test's base directory, XmlHelper reads that file instead.
 */
using System;
using System.IO;
using Wizard.Common;
using Xunit;

namespace Wizard.Tests
{
    public class CommonTests
    {
        /// <summary>
        /// The number of modes offered grows with the FPPA count: one FPPA gives none, two give
        /// one, and eight give 32.
        /// </summary>
        [Theory]
        [InlineData(1, 0)]
        [InlineData(2, 1)]
        [InlineData(8, 32)]
        public void PModeOffersModesByFppaCount(int fppa, int count)
        {
            Assert.Equal(count, PMode.GetPMode(fppa).Count);
        }

        [Fact]
        public void EmbeddedCatalogueListsChipsAndFppa()
        {
            XmlHelper xmlHelper = new XmlHelper();

            Assert.Equal(new[] { "DeviceA", "DeviceB" }, xmlHelper.GetDevices());
            Assert.Equal(new[] { "ChipB4", "ChipB8" }, xmlHelper.GetChips("DeviceB"));
            Assert.Equal(8, xmlHelper.GetPMode("DeviceB", "ChipB8"));
            Assert.Equal(1, xmlHelper.GetPMode("DeviceA", "ChipA1"));
            // A chip missing from a listed device falls back to one FPPA rather than throwing.
            Assert.Equal(1, xmlHelper.GetPMode("DeviceB", "Unlisted"));
        }

        [Fact]
        public void ExternalCatalogueReplacesTheEmbeddedOne()
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help");
            Directory.CreateDirectory(Path.Combine(folder, "Key"));
            // The XML comments placed inside Config and Device must not turn up as extra devices
            // or chips, as the exact-match asserts below show.
            File.WriteAllText(Path.Combine(folder, "Key", "Configs.xml"),
                "<Config><!-- devices --><Device name=\"DeviceX\"><!-- chips --><Chip name=\"ChipX3\" fppa=\"3\" /></Device></Config>");
            try
            {
                XmlHelper xmlHelper = new XmlHelper();

                Assert.Equal(new[] { "DeviceX" }, xmlHelper.GetDevices());
                Assert.Equal(new[] { "ChipX3" }, xmlHelper.GetChips("DeviceX"));
                Assert.Equal(3, xmlHelper.GetPMode("DeviceX", "ChipX3"));
            }
            finally
            {
                // Deleting the whole Help folder in finally brings back the embedded catalogue for
                // later tests, even when an assert here fails.
                Directory.Delete(folder, true);
            }
        }
    }
}
