using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Answers of the overwrite dialog (OverWriteDialogBox.Result)
    /// </summary>
    public static class OverWriteResult
    {
        public const int YES = 0;
        public const int YESTOALL = 1;
        public const int NO = 2;
        public const int NOTOALL = 3;
    }
}
