/*
 * Keeps one static table that maps source strings to their text in the chosen language. Setting
 * Language saves the name to the registry, clears the table and refills it from that language's
 * XML file, then raises LanguageChanged. GetTransText returns the table entry, or the message
 * itself when there is none. Init restores the saved language, using English when none is saved;
 * until a language is set, the table is empty and every lookup returns its key.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Linq;
using System.Windows;
using Microsoft.Win32;

#pragma warning disable 1591

namespace BWcalculator
{
    /// <summary>
    /// 다국어를 위한 메서드지원
    /// </summary>
    public static class MultilingualOperation
    {
        #region field
        /// <summary>
        /// The path is relative, so with Korean it becomes LangXml/AE_Korean.xml, resolved against
        /// the process's current directory.
        /// </summary>
        private const string filepathTemplate = "LangXml/AE_{0}.xml";

        #endregion


        #region public propert/event

        /// <summary>
        /// Language가 변경 되었을 때 발생한다.
        /// </summary>
        public static event EventHandler LanguageChanged;

        /// <summary>
        /// Number of loaded entries; 0 before Init or after a load that failed before its first
        /// entry.
        /// </summary>
        public static int Count
        {
            get
            {
                return languageDictionary.Count;
            }
        }
        private static string language = "English";
        public static string Language
        {
            get
            {
                return language;
            }
            set
            {
                try
                {
                    // The name is stored and saved before the file is read, and the table is
                    // cleared first. If the load then fails, Language still reports and persists
                    // the new name while the table stays empty or partly filled.
                    language = value;
                    SaveLang(language);
                    languageDictionary.Clear();

                    string filePath = string.Format(filepathTemplate, language);

                    // A missing or malformed file throws here; the catch below only logs it, and
                    // LanguageChanged is not raised.
                    XDocument document = XDocument.Load(filePath);
                    IEnumerable<XNode> items = document.Elements().Nodes();

                    String id, strTemp;
                    // Each top-level child is cast to XElement, so a comment or text node there
                    // throws; the catch keeps the entries read so far.
                    foreach (XElement item in items)
                    {
                        // The first child element is the key and the last is the translation, so
                        // an entry with one child maps a key to itself. If the first or last child
                        // node is not an element, this throws and the catch ends the load.
                        id = (item.FirstNode as XElement).Value;
                        strTemp = (item.LastNode as XElement).Value;

                        // On a duplicate key the first entry wins and the later one is only
                        // logged.
                        if (!languageDictionary.ContainsKey(id))
                            languageDictionary.Add(id, strTemp);
                        else
                            Debug.WriteLine(string.Format("[Niw][Lang] 이미 포함되어있습니다. : {0}", id));
                    }

                    // Raised with null sender and arguments, and only after the whole file loaded
                    // without an exception.
                    if (null != LanguageChanged)
                        LanguageChanged(null, null);
                }
                catch (Exception e)
                {
                    Debug.WriteLine("[Lang] : " + e.ToString());
                }
            }
        }
        #endregion



        #region public method
        /// <summary>
        /// Keys are exact, case-sensitive source strings, as passed to GetTransText.
        /// </summary>
        private static Dictionary<string, string> languageDictionary = new Dictionary<string, string>();

        /// <summary>
        /// 처음 실행시 재단.
        /// </summary>
        public static void Init()
        {
            string loadedLang = LoadLang();
            // LoadLang returns an empty string when nothing is saved, which selects English.
            // Setting Language also saves it back.
            Language = (String.Compare(loadedLang, "") != 0 ? loadedLang : "English");
        }

        /// <summary>
        /// The chosen language is kept for the user under HKEY_CURRENT_USER.
        /// </summary>
        private const string registryKeyPath = @"Software\BWcalculator";
        private const string registryValueName = "Language";

        public static void SaveLang(string lang)
        {
            // Runs inside the Language setter before the file is loaded, so a registry failure
            // only loses the saved choice.
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(registryKeyPath))
                    key.SetValue(registryValueName, lang);
            }
            catch (Exception e)
            {
                Debug.WriteLine("[Lang] : " + e.ToString());
            }
        }

        /// <summary>
        /// Returns "" when no language was saved.
        /// </summary>
        public static string LoadLang()
        {
            // OpenSubKey returns null when the key does not exist yet. Registry errors here are
            // not caught and reach Init's caller.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(registryKeyPath))
            {
                if (key == null)
                    return "";
                return key.GetValue(registryValueName, "").ToString();
            }
        }

        /// <summary>
        /// 다국어 텍스트 얻기.
        /// </summary>
        /// <param name="message">번역을 할 메시지</param>
        /// <returns>번역이 완료된 메시지</returns>
        public static string GetTransText(this string message)
        {
            //this Extend Method
            if (languageDictionary.ContainsKey(message))
                return languageDictionary[message];
            else
                return string.Format("{0}", message);
        }

        #endregion

    }


}
#pragma warning restore 1591
