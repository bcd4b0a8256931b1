using System.Windows.Forms;
using System.IO;
using Agilent.ChemStation.Util.PluginServices;
using Agilent.ChemStation.hpcoreApi;
using Agilent.ChemStation.Util.CpProxyLib;

namespace Agilent.ChemStation.Util.ChemIntegration
{
    /// <summary>
    /// The class <c>LoadStartMacroPlugin</c> use to load a macro in chemstation "MHStart.mac" at startup.
    /// MassHunter Integration doesn't work without it.
    /// </summary>
    [Plugin("ChemIntegration","ChemIntegration plugin for load macro files purposes",1,0)]
    public class LoadStartMacroPlugin:ICommandPlugin
    {
        private HpCore _hpcore;
        private string _sMacroName;
        private string _sSysVarExePath;
        private string _sErrMsg;

        /// <summary>
        /// Constructor of LoadStartMacroPlugin.
        /// </summary>
        public LoadStartMacroPlugin()
        {
            _sMacroName = @"MHStart.mac"; ;
            _sSysVarExePath = @"_EXEPATH$";
            _sErrMsg = @"The MassHunter Integration starter MHStart.mac is not found. The MassHunter Integration is disabled.";
        }

        public void Install()
        {
            _hpcore = HpCore.getInstance();
            _hpcore.StartupEvent += new CoreEventHandler(My_StartupEvent);
        }

        /// <summary>
        /// This function is the core event subscription for the macro loading.
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="evarg">CoreEventArgs</param>
        public void My_StartupEvent(object sender, CoreEventArgs evarg)
        {
            // This must be initialised because it is passed by ref below.
            string sPath = "";
            string sTemp;
            string sLoadCMD = "";
           
            CpProxy ExecuteProxy = _hpcore.MainCpProxy();
            ExecuteProxy.GetVarString(_sSysVarExePath, ref sPath);
            // The macro name is appended with no separator, so the _EXEPATH$ value must already
            // end with a directory separator.
            sTemp = sPath + _sMacroName;
            if (File.Exists(sTemp) == true)
            {
                // The path is quoted so that a path containing spaces stays one argument of the
                // macro command.
                sLoadCMD = "macro \"";
                sLoadCMD += sTemp;
                sLoadCMD += "\",go";
                try
                {
                    ExecuteProxy.Execute(sLoadCMD);
                }
                catch (CpProxyLibException cpe)
                {
                    MessageBox.Show(cpe.CpErrMsg.ToString());
                    // After the message is shown, the exception is rethrown so the code raising
                    // the startup event still sees the failure.
                    throw;
                }
            }
            else
            {
                // A missing starter file only warns and does not throw, so startup continues
                // without the integration.
                MessageBox.Show(_sErrMsg, "ChemStation Plugin", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Does nothing
        /// </summary>
        public void Remove()
        {
        }
    }
}
