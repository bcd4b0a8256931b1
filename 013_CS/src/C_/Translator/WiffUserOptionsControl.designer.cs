namespace Agilent.MassSpectrometry.DataAnalysis
{
    partial class WiffUserOptionsControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WiffUserOptionsControl));
            this.m_GrpOverwriteFiles = new System.Windows.Forms.GroupBox();
            this.m_OptionAlwaysOverwrite = new System.Windows.Forms.RadioButton();
            this.m_OptionAskToOverwrite = new System.Windows.Forms.RadioButton();
            this.m_GrpDataFileCreation = new System.Windows.Forms.GroupBox();
            this.m_ButtonBrowse = new System.Windows.Forms.Button();
            this.m_TxtLocation = new System.Windows.Forms.TextBox();
            this.m_OptionDifferentLocation = new System.Windows.Forms.RadioButton();
            this.m_OptionSameLocation = new System.Windows.Forms.RadioButton();
            this.m_ChkBoxCompress = new System.Windows.Forms.CheckBox();
            this.m_TxtMaxPkCount = new System.Windows.Forms.TextBox();
            this.m_FolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.m_GrpBoxTranslateDataFormat = new System.Windows.Forms.GroupBox();
            this.m_GrpProfileToPeak = new System.Windows.Forms.GroupBox();
            this.m_ChkBoxAbsThreshold = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_ChkBoxPctThreshold = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_ChkBoxLimitPeakCount = new System.Windows.Forms.CheckBox();
            this.m_TxtPctThreshold = new System.Windows.Forms.TextBox();
            this.m_TxtAbsThreshold = new System.Windows.Forms.TextBox();
            this.m_OptionProfileAndPeak = new System.Windows.Forms.RadioButton();
            this.m_OptionPeakOnly = new System.Windows.Forms.RadioButton();
            this.m_OptionProfileOnly = new System.Windows.Forms.RadioButton();
            this.mzXmlOptionsControl = new MzXmlAndIonTrapOptionsControl();
            this.m_GrpOverwriteFiles.SuspendLayout();
            this.m_GrpDataFileCreation.SuspendLayout();
            this.m_GrpBoxTranslateDataFormat.SuspendLayout();
            this.m_GrpProfileToPeak.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_GrpOverwriteFiles
            // 
            this.m_GrpOverwriteFiles.Controls.Add(this.m_OptionAlwaysOverwrite);
            this.m_GrpOverwriteFiles.Controls.Add(this.m_OptionAskToOverwrite);
            resources.ApplyResources(this.m_GrpOverwriteFiles, "m_GrpOverwriteFiles");
            this.m_GrpOverwriteFiles.Name = "m_GrpOverwriteFiles";
            this.m_GrpOverwriteFiles.TabStop = false;
            // 
            // m_OptionAlwaysOverwrite
            // 
            resources.ApplyResources(this.m_OptionAlwaysOverwrite, "m_OptionAlwaysOverwrite");
            this.m_OptionAlwaysOverwrite.Name = "m_OptionAlwaysOverwrite";
            this.m_OptionAlwaysOverwrite.TabStop = true;
            this.m_OptionAlwaysOverwrite.UseVisualStyleBackColor = true;
            // 
            // m_OptionAskToOverwrite
            // 
            resources.ApplyResources(this.m_OptionAskToOverwrite, "m_OptionAskToOverwrite");
            this.m_OptionAskToOverwrite.Name = "m_OptionAskToOverwrite";
            this.m_OptionAskToOverwrite.TabStop = true;
            this.m_OptionAskToOverwrite.UseVisualStyleBackColor = true;
            // 
            // m_GrpDataFileCreation
            // 
            this.m_GrpDataFileCreation.Controls.Add(this.m_ButtonBrowse);
            this.m_GrpDataFileCreation.Controls.Add(this.m_TxtLocation);
            this.m_GrpDataFileCreation.Controls.Add(this.m_OptionDifferentLocation);
            this.m_GrpDataFileCreation.Controls.Add(this.m_OptionSameLocation);
            resources.ApplyResources(this.m_GrpDataFileCreation, "m_GrpDataFileCreation");
            this.m_GrpDataFileCreation.Name = "m_GrpDataFileCreation";
            this.m_GrpDataFileCreation.TabStop = false;
            // 
            // m_ButtonBrowse
            // 
            resources.ApplyResources(this.m_ButtonBrowse, "m_ButtonBrowse");
            this.m_ButtonBrowse.Name = "m_ButtonBrowse";
            this.m_ButtonBrowse.UseVisualStyleBackColor = true;
            // 
            // m_TxtLocation
            // 
            this.m_TxtLocation.BackColor = System.Drawing.SystemColors.ControlLightLight;
            resources.ApplyResources(this.m_TxtLocation, "m_TxtLocation");
            this.m_TxtLocation.Name = "m_TxtLocation";
            // 
            // m_OptionDifferentLocation
            // 
            resources.ApplyResources(this.m_OptionDifferentLocation, "m_OptionDifferentLocation");
            this.m_OptionDifferentLocation.Name = "m_OptionDifferentLocation";
            this.m_OptionDifferentLocation.TabStop = true;
            this.m_OptionDifferentLocation.UseVisualStyleBackColor = true;
            // 
            // m_OptionSameLocation
            // 
            resources.ApplyResources(this.m_OptionSameLocation, "m_OptionSameLocation");
            this.m_OptionSameLocation.Name = "m_OptionSameLocation";
            this.m_OptionSameLocation.TabStop = true;
            this.m_OptionSameLocation.UseVisualStyleBackColor = true;
            // 
            // m_ChkBoxCompress
            // 
            resources.ApplyResources(this.m_ChkBoxCompress, "m_ChkBoxCompress");
            this.m_ChkBoxCompress.Name = "m_ChkBoxCompress";
            this.m_ChkBoxCompress.UseVisualStyleBackColor = true;
            // 
            // m_TxtMaxPkCount
            // 
            resources.ApplyResources(this.m_TxtMaxPkCount, "m_TxtMaxPkCount");
            this.m_TxtMaxPkCount.Name = "m_TxtMaxPkCount";
            // 
            // m_GrpBoxTranslateDataFormat
            // 
            this.m_GrpBoxTranslateDataFormat.Controls.Add(this.m_ChkBoxCompress);
            this.m_GrpBoxTranslateDataFormat.Controls.Add(this.m_GrpProfileToPeak);
            this.m_GrpBoxTranslateDataFormat.Controls.Add(this.m_OptionProfileAndPeak);
            this.m_GrpBoxTranslateDataFormat.Controls.Add(this.m_OptionPeakOnly);
            this.m_GrpBoxTranslateDataFormat.Controls.Add(this.m_OptionProfileOnly);
            resources.ApplyResources(this.m_GrpBoxTranslateDataFormat, "m_GrpBoxTranslateDataFormat");
            this.m_GrpBoxTranslateDataFormat.Name = "m_GrpBoxTranslateDataFormat";
            this.m_GrpBoxTranslateDataFormat.TabStop = false;
            // 
            // m_GrpProfileToPeak
            // 
            this.m_GrpProfileToPeak.Controls.Add(this.m_ChkBoxAbsThreshold);
            this.m_GrpProfileToPeak.Controls.Add(this.label1);
            this.m_GrpProfileToPeak.Controls.Add(this.m_ChkBoxPctThreshold);
            this.m_GrpProfileToPeak.Controls.Add(this.label2);
            this.m_GrpProfileToPeak.Controls.Add(this.m_ChkBoxLimitPeakCount);
            this.m_GrpProfileToPeak.Controls.Add(this.m_TxtPctThreshold);
            this.m_GrpProfileToPeak.Controls.Add(this.m_TxtAbsThreshold);
            this.m_GrpProfileToPeak.Controls.Add(this.m_TxtMaxPkCount);
            resources.ApplyResources(this.m_GrpProfileToPeak, "m_GrpProfileToPeak");
            this.m_GrpProfileToPeak.Name = "m_GrpProfileToPeak";
            this.m_GrpProfileToPeak.TabStop = false;
            // 
            // m_ChkBoxAbsThreshold
            // 
            resources.ApplyResources(this.m_ChkBoxAbsThreshold, "m_ChkBoxAbsThreshold");
            this.m_ChkBoxAbsThreshold.Name = "m_ChkBoxAbsThreshold";
            this.m_ChkBoxAbsThreshold.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // m_ChkBoxPctThreshold
            // 
            resources.ApplyResources(this.m_ChkBoxPctThreshold, "m_ChkBoxPctThreshold");
            this.m_ChkBoxPctThreshold.Name = "m_ChkBoxPctThreshold";
            this.m_ChkBoxPctThreshold.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // m_ChkBoxLimitPeakCount
            // 
            resources.ApplyResources(this.m_ChkBoxLimitPeakCount, "m_ChkBoxLimitPeakCount");
            this.m_ChkBoxLimitPeakCount.Name = "m_ChkBoxLimitPeakCount";
            this.m_ChkBoxLimitPeakCount.UseVisualStyleBackColor = true;
            // 
            // m_TxtPctThreshold
            // 
            resources.ApplyResources(this.m_TxtPctThreshold, "m_TxtPctThreshold");
            this.m_TxtPctThreshold.Name = "m_TxtPctThreshold";
            // 
            // m_TxtAbsThreshold
            // 
            resources.ApplyResources(this.m_TxtAbsThreshold, "m_TxtAbsThreshold");
            this.m_TxtAbsThreshold.Name = "m_TxtAbsThreshold";
            // 
            // m_OptionProfileAndPeak
            // 
            resources.ApplyResources(this.m_OptionProfileAndPeak, "m_OptionProfileAndPeak");
            this.m_OptionProfileAndPeak.Name = "m_OptionProfileAndPeak";
            this.m_OptionProfileAndPeak.TabStop = true;
            this.m_OptionProfileAndPeak.UseVisualStyleBackColor = true;
            // 
            // m_OptionPeakOnly
            // 
            resources.ApplyResources(this.m_OptionPeakOnly, "m_OptionPeakOnly");
            this.m_OptionPeakOnly.Name = "m_OptionPeakOnly";
            this.m_OptionPeakOnly.TabStop = true;
            this.m_OptionPeakOnly.UseVisualStyleBackColor = true;
            // 
            // m_OptionProfileOnly
            // 
            resources.ApplyResources(this.m_OptionProfileOnly, "m_OptionProfileOnly");
            this.m_OptionProfileOnly.Name = "m_OptionProfileOnly";
            this.m_OptionProfileOnly.TabStop = true;
            this.m_OptionProfileOnly.UseVisualStyleBackColor = true;
            // 
            // mzXmlOptionsControl
            // 
            this.mzXmlOptionsControl.CurrentAbsoluteThreshold = "200";
            this.mzXmlOptionsControl.CurrentPercentageThreshold = "0.01";
            this.mzXmlOptionsControl.FileType = TranslationFileTypes.WIFF;
            this.mzXmlOptionsControl.HighRT = "1";
            resources.ApplyResources(this.mzXmlOptionsControl, "mzXmlOptionsControl");
            this.mzXmlOptionsControl.LowRT = "0";
            this.mzXmlOptionsControl.MergeHigherLevel = 1;
            this.mzXmlOptionsControl.MergeScaleFactor = "1";
            this.mzXmlOptionsControl.Name = "mzXmlOptionsControl";
            this.mzXmlOptionsControl.TranslateNonMs = 0;
            this.mzXmlOptionsControl.TranslatePeak = 1;
            this.mzXmlOptionsControl.TranslateProfile = 1;
            // 
            // WiffUserOptionsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.mzXmlOptionsControl);
            this.Controls.Add(this.m_GrpBoxTranslateDataFormat);
            this.Controls.Add(this.m_GrpDataFileCreation);
            this.Controls.Add(this.m_GrpOverwriteFiles);
            this.Name = "WiffUserOptionsControl";
            this.m_GrpOverwriteFiles.ResumeLayout(false);
            this.m_GrpOverwriteFiles.PerformLayout();
            this.m_GrpDataFileCreation.ResumeLayout(false);
            this.m_GrpDataFileCreation.PerformLayout();
            this.m_GrpBoxTranslateDataFormat.ResumeLayout(false);
            this.m_GrpBoxTranslateDataFormat.PerformLayout();
            this.m_GrpProfileToPeak.ResumeLayout(false);
            this.m_GrpProfileToPeak.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
