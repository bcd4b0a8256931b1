// Stand-in for the Analyst file manager core COM server FileManagerLib (FMCore), which cannot be had: only
// FMANWIFFGetWTS, handing out the stand-in WIFF translation server of WIFFTRANSSVRLib.cs.
namespace FileManagerLib
{
    public interface IFMWIFF
    {
        void FMANWIFFGetWTS(ref object wiffTransServer);
    }

    public class FMCoreClass : IFMWIFF
    {
        public void FMANWIFFGetWTS(ref object wiffTransServer)
        {
            wiffTransServer = new WIFFTRANSSVRLib.WIFFTransServerClass();
        }
    }
}
