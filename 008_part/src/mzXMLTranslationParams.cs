namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Translation parameters of the mzXML and mzData translator (mzXMLToArcher): the options of the
    /// ion-trap translator, of which it does not read TranslateInPlace and TranslateNonMSData.
    /// </summary>
    public class mzXMLTranslationParams : IonTrapTranslationParams
    {
    }
}
