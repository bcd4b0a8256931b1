/*
 * Holds the settings for a data-file translation and declares the COM-visible interface that
 * translators implement. The abstract TranslationParameters base stores the source file,
 * destination folder, output-name choice and overwrite flag, for concrete parameter types to
 * extend. ITranslateDataFile takes its setup data and translation settings as plain objects, and
 * can check whether a path holds a valid input file.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis;
using System.Runtime.InteropServices;
using System.IO;

// Summary
// -------
// File contains the translation parameters base class and the
// ITranslateDataFile interface implemented by translators.

namespace Agilent.MassSpectrometry.DataAnalysis
{
    // manage translation parameters
    [ComVisible(false)]
    abstract public class TranslationParameters
    {
        private String m_FileName;
        private String m_DestinationPath;
        private bool m_AutoGenFileName;
        private String m_OutFileName;
        private bool m_Overwrite;

        public TranslationParameters()
        {
            m_FileName = String.Empty;
            m_DestinationPath = String.Empty;
            m_AutoGenFileName = true;  // default to auto-generate
            m_OutFileName = String.Empty;
            m_Overwrite = false;
        }

        /// <summary>
        /// Each setter stores its value as given, with no checks, so null or empty values can be
        /// set.
        /// </summary>
        public String FileName
        {
            set
            {
                m_FileName = value;
            }
            get
            {
                return m_FileName;
            }
        }

        public String DestinationPath
        {
            set
            {
                m_DestinationPath = value;
            }
            get
            {
                return m_DestinationPath;
            }
        }

        public bool AutoGenerateOutputFileName
        {
            set
            {
                m_AutoGenFileName = value;
            }
            get
            {
                return m_AutoGenFileName;
            }
        }

        public String OutputFileName
        {
            set
            {
                m_OutFileName = value;
            }
            get
            {
                return m_OutFileName;
            }
        }

        public bool Overwrite
        {
            set
            {
                m_Overwrite = value;
            }
            get
            {
                return m_Overwrite;
            }
        }
    }

    // translator interface
    [ComVisible(true)]
    [Guid("CA3F4895-BE10-4e78-BD99-4B608A14D70D")]
    public interface ITranslateDataFile
    {
        /// <summary>
        /// Arguments are typed as object, while TranslationParameters itself is marked not visible
        /// to COM.
        /// </summary>
        void Initialize(object additionalInfo);
        void DoTranslation(object translationParams);
        bool IsFileValid(string filePath);
    }
}
