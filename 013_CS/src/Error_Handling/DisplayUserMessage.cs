using System;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.TechnicalServices.MSDErrorHandling
{
    /// <summary>
    /// Shows the user messages of an exception
    /// </summary>
    public static class DisplayUserMessage
    {
        /// <summary>
        /// Shows the messages of the exception in a message box, with the icon of the first message's type
        /// </summary>
        /// <param name="e">Exception carrying the user messages</param>
        public static void Show(MSDAApplicationException e)
        {
            string text = string.Empty;
            foreach (IUserMessage message in e.UserMessages)
            {
                text += message.Message + Environment.NewLine;
            }
            MessageBoxIcon icon = MessageBoxIcon.Error;
            switch (e.UserMessages[0].UserMessageType)
            {
                case UserMessageType.Info:
                    icon = MessageBoxIcon.Information;
                    break;
                case UserMessageType.Warning:
                    icon = MessageBoxIcon.Warning;
                    break;
            }
            MessageBox.Show(text, Application.ProductName, MessageBoxButtons.OK, icon);
        }
    }
}

namespace Agilent.MassSpectrometry.DataAnalysis.Error
{
}
