// Stand-in for the mass/time calibration COM server AGTPICMTLib (AgtPicMTCalc), which cannot be had: only the
// members WiffReadWrapper calls, holding a default calibration read from a stand-in .wiff file
// ("cal" record, see WiffStandInFile.cs).
namespace AGTPICMTLib
{
    public struct AgtMTCalCoeffSet
    {
        public double A;
        public double B;
        public double C;
        public double D;
        public double E;
        public double F;
        public double G;
        public double H;
    }

    public struct AgtMTCalInfo
    {
        public double BinWidth;
        public long Reserved1;
    }

    public struct AgtMTCorrCoeffSet
    {
        public double A;
        public double B;
    }

    public interface IAgtPicMTCalc
    {
        AgtMTCalCoeffSet DefaultCalibration { get; }
        void GetGeneralCalInfo(ref AgtMTCalInfo calInfo, ref int valueUse, ref double t1, ref double t2, ref AgtMTCorrCoeffSet corrCoeff);
    }

    public interface AgtPicMTCalc : IAgtPicMTCalc
    {
    }

    /// <summary>
    /// A default calibration: A B C D E F G H t1 t2 binwidth valueuse
    /// </summary>
    internal class AgtPicMTCalcClass : AgtPicMTCalc
    {
        private readonly double[] m_Values;

        internal AgtPicMTCalcClass(double[] values)
        {
            m_Values = values;
        }

        internal static AgtMTCalCoeffSet CoeffSet(double[] v)
        {
            AgtMTCalCoeffSet set = new AgtMTCalCoeffSet();
            set.A = v[0]; set.B = v[1]; set.C = v[2]; set.D = v[3];
            set.E = v[4]; set.F = v[5]; set.G = v[6]; set.H = v[7];
            return set;
        }

        public AgtMTCalCoeffSet DefaultCalibration
        {
            get { return CoeffSet(m_Values); }
        }

        public void GetGeneralCalInfo(ref AgtMTCalInfo calInfo, ref int valueUse, ref double t1, ref double t2, ref AgtMTCorrCoeffSet corrCoeff)
        {
            t1 = m_Values[8];
            t2 = m_Values[9];
            calInfo.BinWidth = m_Values[10];
            calInfo.Reserved1 = (long)m_Values[11];
            valueUse = (int)m_Values[11];
        }
    }
}
