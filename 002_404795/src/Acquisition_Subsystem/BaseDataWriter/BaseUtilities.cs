using System;
using System.Globalization;
using System.Resources;

namespace BaseCommon
    {
    /// <summary>
    /// Utilities shared by the library and the programs.
    /// </summary>
    public static class BaseUtilities
        {
        private static ResourceManager m_ResourceManager =
            new ResourceManager("BaseCommon.BaseUtilities", typeof(BaseUtilities).Assembly);

        /// <summary>
        /// The Translator window's strings whose names differ from a library string's only in case
        /// </summary>
        private static ResourceManager m_TranslatorResourceManager =
            new ResourceManager("BaseCommon.BaseUtilitiesTranslator", typeof(BaseUtilities).Assembly);

        /// <summary>
        /// Returns the library string of a key, in the current UI culture.
        /// </summary>
        /// <param name="key">Name of the string</param>
        public static string GetResourceString(string key)
            {
            return GetResourceString(key, true);
            }

        /// <summary>
        /// Returns the library string of a key; the key itself when there is no such string.
        /// </summary>
        /// <param name="key">Name of the string</param>
        /// <param name="useUICulture">true: the current UI culture; false: the invariant culture</param>
        public static string GetResourceString(string key, bool useUICulture)
            {
            CultureInfo culture = useUICulture ? CultureInfo.CurrentUICulture : CultureInfo.InvariantCulture;
            string text = m_ResourceManager.GetString(key, culture) ?? m_TranslatorResourceManager.GetString(key, culture);
            return text ?? key;
            }
        }
    }
