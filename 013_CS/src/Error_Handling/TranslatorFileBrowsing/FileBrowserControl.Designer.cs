namespace Agilent.MassSpectrometry.DataAnalysis
{
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Win.UltraWinTree;

    public partial class FileBrowserControl: UserControl
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// This method is required for Win Form Designer support - do not modify
        /// the contents of this method with the code editor
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileBrowserControl));
            Infragistics.Win.UltraWinTree.Override _Override = new Infragistics.Win.UltraWinTree.Override();
            this.m_TreeWiffFiles = new Infragistics.Win.UltraWinTree.UltraTree();
            ((System.ComponentModel.ISupportInitialize)(this.m_TreeWiffFiles)).BeginInit();
            this.SuspendLayout();
            // 
            // m_TreeWiffFiles
            // 
            resources.ApplyResources(this.m_TreeWiffFiles, "m_TreeWiffFiles");
            this.m_TreeWiffFiles.HideSelection = false;
            this.m_TreeWiffFiles.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_TreeWiffFiles.Name = "m_TreeWiffFiles";
            _Override.SelectionType = Infragistics.Win.UltraWinTree.SelectType.None;
            this.m_TreeWiffFiles.Override = _Override;
            this.m_TreeWiffFiles.ScrollBounds = Infragistics.Win.UltraWinTree.ScrollBounds.ScrollToFill;
            this.m_TreeWiffFiles.SettingsKey = "";
            // 
            // FileBrowserControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.m_TreeWiffFiles);
            this.Name = "FileBrowserControl";
            ((System.ComponentModel.ISupportInitialize)(this.m_TreeWiffFiles)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private UltraTree m_TreeWiffFiles;
    }
}
