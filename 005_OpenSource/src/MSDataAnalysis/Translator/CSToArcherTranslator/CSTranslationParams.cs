/*
 * Exposes translation parameters to COM. Each explicit ICSTranslationParams member forwards its
 * get and set to the same-named inherited member, so COM callers and .NET callers read and write
 * one shared set of values.
 */
using System;
using System.Runtime.InteropServices;


namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so COM clients reach these
    /// members only through implemented interfaces such as ICSTranslationParams.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None),
        Guid("79541967-2C8A-4469-96FF-D083A2E1E8FC"),
        ProgId("CSToArcherTranslator.CSTranslationParams")]
    public class CSTranslationParams : TranslationParameters, ICSTranslationParams
    {
        #region Constructors

        /// <summary>
        /// COM activation needs a public parameterless constructor to create the object.
        /// </summary>
        public CSTranslationParams() { }

        #endregion

        #region Private Properties

        /// <summary>
        /// Explicit implementation hides these from the class's own public surface; they hold no
        /// state of their own.
        /// </summary>
        string ICSTranslationParams.FileName
        {
            get { return FileName; }
            set { FileName = value; }
        }

        string ICSTranslationParams.DestinationPath
        {
            get { return DestinationPath; }
            set { DestinationPath = value; }
        }

        bool ICSTranslationParams.AutoGenerateOutputFileName
        {
            get { return AutoGenerateOutputFileName; }
            set { AutoGenerateOutputFileName = value; }
        }

        string ICSTranslationParams.OutputFileName
        {
            get { return OutputFileName; }
            set { OutputFileName = value; }
        }

        bool ICSTranslationParams.Overwrite
        {
            get { return Overwrite; }
            set { Overwrite = value; }
        }

        #endregion
    }
}
