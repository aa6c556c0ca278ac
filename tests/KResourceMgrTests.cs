/*
 * Checks KResourceMgr lookups against small .resources files that the static constructor writes
 * under Resources and ResourcesFr in the working directory. Those files exist before the first
 * test instance is created. The tests cover culture fallback, switching CultureName, the key
 * returned for absent or empty text, and filling %n placeholders.
 */
namespace ResourceMgr.Tests
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Resources;
    using Xunit;


    public class KResourceMgrTests
    {
        #region test data
        // Writes the few .resources files once, relative to the working directory
        static KResourceMgrTests()
        {
            // The en_GB file holds EMPTY with empty text and ARGS with %10 beside %1, for the
            // key-fallback and placeholder tests.
            fnWrite("Resources", "Test.en_GB", "GREETING", "Hello", "EMPTY", "", "FILES", "%1 of %2", "ARGS", "%1|%10|%2");
            fnWrite("Resources", "Test.de_DE", "GREETING", "Hallo");
            fnWrite("ResourcesFr", "Test.fr_FR", "GREETING", "Bonjour");
        }// KResourceMgrTests()

        /// <summary>
        /// arrPairs must alternate key and value, because an odd length makes arrPairs[i + 1] throw
        /// on the last key.
        /// </summary>
        private static void fnWrite(string strDir, string strName, params string[] arrPairs)
        {
            Directory.CreateDirectory(strDir);
            // The base name and culture are joined by an underscore, e.g.
            // Resources/Test.de_DE.resources.
            using (ResourceWriter objWriter = new ResourceWriter(Path.Combine(strDir, strName + ".resources")))
            {
                // Each file gets a VERIFY entry holding its own name, before the given pairs.
                objWriter.AddResource("VERIFY", strName);
                for (int i = 0; i < arrPairs.Length; i += 2)
                {
                    objWriter.AddResource(arrPairs[i], arrPairs[i + 1]);
                }// for
            }// using
        }// fnWrite()
        #endregion

        #region lookups
        [Fact]
        public void OpenCultureReadsItsFile()
        {
            // Neither de-AT nor de-CH has a file, so both are expected to reach Test.de_DE.
            Assert.Equal("Hallo", new KResourceMgr("Test", "de-AT").fnGetResourceString("GREETING"));
            Assert.Equal("Hallo", new KResourceMgr("Test", "de-CH").fnGetResourceString("GREETING"));
        }

        [Fact]
        public void SettingCultureNameSwitchesLanguage()
        {
            // No culture is given here, and the other tests expect en_GB texts in this case.
            KResourceMgr objMgr = new KResourceMgr("Test");
            objMgr.CultureName = "de_DE";
            Assert.Equal("Hallo", objMgr.fnGetResourceString("GREETING"));
        }

        [Fact]
        public void LookupGivesTextOrKey()
        {
            KResourceMgr objMgr = new KResourceMgr("Test");
            Assert.Equal("Hello", objMgr.fnGetResourceString("GREETING"));
            Assert.Equal("MISSING", objMgr.fnGetResourceString("MISSING"));
            // Empty stored text counts as absent, so the key comes back.
            Assert.Equal("EMPTY", objMgr.fnGetResourceString("EMPTY"));
        }

        [Fact]
        public void LookupWithArgumentsFillsPlaceholders()
        {
            KResourceMgr objMgr = new KResourceMgr("Test");
            Assert.Equal("a of b", objMgr.fnGetResourceString("FILES", new List<string> { "a", "b" }));
        }
        #endregion

        #region rules
        [Fact]
        public void CultureNamesMapToFiles()
        {
            // A blank culture and it-IT, which has no file, fall back to en_GB; fr-FR is found
            // only when ResourcesFr is passed as the directory.
            Assert.Equal("Hello", new KResourceMgr("Test", " ").fnGetResourceString("GREETING"));
            Assert.Equal("Bonjour", new KResourceMgr("Test", "fr-FR", "ResourcesFr").fnGetResourceString("GREETING"));
            Assert.Equal("Hello", new KResourceMgr("Test", "it-IT").fnGetResourceString("GREETING"));
        }

        [Fact]
        public void NoFileGivesTheKey()
        {
            Assert.Equal("GREETING", new KResourceMgr("None").fnGetResourceString("GREETING"));
        }

        [Fact]
        public void TenArgumentsFillPercentTenWhole()
        {
            // Ten letters a to j, so %10 must take j whole rather than %1 followed by "0".
            List<string> lstArguments = "abcdefghij".Select(c => c.ToString()).ToList();
            Assert.Equal("a|j|b", new KResourceMgr("Test").fnGetResourceString("ARGS", lstArguments));
        }

        [Fact]
        public void MissingKeyWithArgumentsGivesEmpty()
        {
            // Unlike the plain lookup, a missing key with arguments gives an empty string, not the
            // key.
            Assert.Equal("", new KResourceMgr("Test").fnGetResourceString("MISSING", new List<string> { "a" }));
        }
        #endregion
    }
}
