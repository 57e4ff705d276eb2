/*
 * Checks MultilingualOperation's language files. Every listed language must load the same number
 * of keys and translate the shown keys. A chosen language must be saved and restored by Init. A
 * language without a file must leave keys as they are. The stored choice is read first and written
 * back on Dispose, because setting Language also saves it.
 */
using System;
using System.IO;
using Xunit;

namespace BWcalculator.Tests
{
    public class LanguageTests : IDisposable
    {
        private readonly string savedLanguage;

        public LanguageTests()
        {
            // LangXml/ is read relative to the current directory.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            // LoadLang returns the stored choice without changing the current language.
            savedLanguage = MultilingualOperation.LoadLang();
        }

        public void Dispose()
        {
            MultilingualOperation.SaveLang(savedLanguage);
        }

        [Fact]
        public void EveryLanguageLoadsAndTranslates()
        {
            MultilingualOperation.Language = "English";
            // English's key count is the reference that every other language must match.
            int keyCount = MultilingualOperation.Count;
            Assert.Equal("Event Recording", MultilingualOperation.GetTransText("Event Recording"));

            foreach (string language in new[] { "Korean", "English", "Japanese", "Chinese", "German", "French", "Italian", "Polish" })
            {
                MultilingualOperation.Language = language;
                Assert.Equal(keyCount, MultilingualOperation.Count);
                Assert.NotEqual("BW_SoftwareDeclaimer", MultilingualOperation.GetTransText("BW_SoftwareDeclaimer"));
                Assert.NotEqual("Raid_5_Feature", MultilingualOperation.GetTransText("Raid_5_Feature"));
            }
            // After the loop, Polish is the current language.
            Assert.Equal("Zapisz", MultilingualOperation.GetTransText("Save"));
        }

        [Fact]
        public void ChosenLanguageIsSavedAndRestored()
        {
            MultilingualOperation.Language = "German";
            // Setting Language saves the choice, so LoadLang reads it straight back.
            Assert.Equal("German", MultilingualOperation.LoadLang());

            MultilingualOperation.SaveLang("French");
            // Init picks up the value that SaveLang just wrote.
            MultilingualOperation.Init();
            Assert.Equal("French", MultilingualOperation.Language);
            Assert.Equal("Annuler", MultilingualOperation.GetTransText("Cancel"));
        }

        [Fact]
        public void LanguageWithoutFileLeavesKeys()
        {
            MultilingualOperation.Language = "Klingon";
            Assert.Equal(0, MultilingualOperation.Count);
            Assert.Equal("Disclaimer", MultilingualOperation.GetTransText("Disclaimer"));
        }
    }
}
