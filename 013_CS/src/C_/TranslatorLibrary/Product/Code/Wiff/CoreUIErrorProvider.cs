using System;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Shows the validation error of a control of a form or user control
    /// </summary>
    public class CoreUIErrorProvider : ErrorProvider
    {
        /// <summary>
        /// Creates the error provider of the controls of a container
        /// </summary>
        /// <param name="parentControl">Form or user control that holds the controls</param>
        public CoreUIErrorProvider(ContainerControl parentControl)
            : base(parentControl)
        {
        }
    }
}
