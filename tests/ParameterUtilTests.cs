/*
 * Tests saving settings to an XML file and loading them back, with each test working on its own
 * temp path. xUnit builds a new instance for each test, so the field gives each test a fresh GUID
 * file name, and Dispose removes that file afterwards. The tests cover a full round trip, a
 * missing file and an unreadable file, both of which give null. They also cover a null template,
 * which throws, and saving a non-Parameters value, which throws before the existing file is
 * touched.
 */
using System;
using System.IO;
using Xunit;

namespace LANNOLOR.Amelia.Tools.ToolCommon.Tests
{
    /// <summary>
    /// Saving and loading settings
    /// </summary>
    public class ParameterUtilTests : IDisposable
    {
        /// <summary>
        /// A settings object with one property of its own
        /// </summary>
        public class PipeSettings : Parameters
        {
            public string Network { get; set; }
        }

        /// <summary>
        /// A GUID name per instance keeps tests from reading each other's files.
        /// </summary>
        private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");

        public void Dispose()
        {
            // File.Delete does not throw when the file was never created, as in the null-template
            // test.
            File.Delete(path);
        }

        [Fact]
        public void SavedSettingsLoadBack()
        {
            ParameterUtil.saveUserConfig(new PipeSettings { Network = "drainage", isLoadUserConfig = true }, path);

            PipeSettings loaded = (PipeSettings)ParameterUtil.loadUserConfig(new PipeSettings(), path);

            Assert.Equal("drainage", loaded.Network);
            Assert.True(loaded.isLoadUserConfig);
        }

        [Fact]
        public void LoadWithoutFileGivesNull()
        {
            // The file does not exist yet, and the test expects null rather than an exception.
            Assert.Null(ParameterUtil.loadUserConfig(new PipeSettings(), path));
        }

        [Fact]
        public void LoadOfUnreadableFileShowsMessageAndGivesNull()
        {
            File.WriteAllText(path, "not settings");
            int closed;
            // MessageBoxCloser closes the message box the failed load shows; a count of exactly
            // one proves a single box appeared.
            Parameters loaded = MessageBoxCloser.Run(() => ParameterUtil.loadUserConfig(new PipeSettings(), path), out closed);
            Assert.Null(loaded);
            Assert.Equal(1, closed);
        }

        [Fact]
        public void LoadWithNullTemplateThrows()
        {
            Assert.Throws<ArgumentNullException>(() => ParameterUtil.loadUserConfig(null, path));
        }

        [Fact]
        public void SaveOfNonParametersThrowsAndKeepsFile()
        {
            // The existing content lets the test prove the cast fails before anything is written.
            File.WriteAllText(path, "kept");
            Assert.Throws<InvalidCastException>(() => ParameterUtil.saveUserConfig("not settings", path));
            Assert.Equal("kept", File.ReadAllText(path));
        }
    }
}
