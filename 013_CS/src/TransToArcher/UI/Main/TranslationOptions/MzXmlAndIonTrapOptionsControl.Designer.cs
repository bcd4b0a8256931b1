namespace Agilent.MassSpectrometry.DataAnalysis
{
    partial class MzXmlAndIonTrapOptionsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MzXmlAndIonTrapOptionsControl));
            this.m_GrpBoxConversionParams = new System.Windows.Forms.GroupBox();
            this.m_chkBoxTranslateNonMs = new System.Windows.Forms.CheckBox();
            this.lblScaleFactor = new System.Windows.Forms.Label();
            this.m_txtMergeScaleFactor = new System.Windows.Forms.TextBox();
            this.m_GrpBoxFilterParams = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblBasePeak = new System.Windows.Forms.Label();
            this.lblCounts = new System.Windows.Forms.Label();
            this.m_TxtPctThreshold = new System.Windows.Forms.TextBox();
            this.m_TxtAbsThreshold = new System.Windows.Forms.TextBox();
            this.m_TxtHighRT = new System.Windows.Forms.TextBox();
            this.lblTo = new System.Windows.Forms.Label();
            this.m_ChkBoxAllowPeak = new System.Windows.Forms.CheckBox();
            this.m_ChkBoxAllowProfile = new System.Windows.Forms.CheckBox();
            this.m_TxtLowRT = new System.Windows.Forms.TextBox();
            this.m_ChkBoxMergeHigherLevel = new System.Windows.Forms.CheckBox();
            this.lblMins = new System.Windows.Forms.Label();
            this.lblRTLimits = new System.Windows.Forms.Label();
            this.m_GrpBoxConversionParams.SuspendLayout();
            this.m_GrpBoxFilterParams.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_GrpBoxConversionParams
            // 
            this.m_GrpBoxConversionParams.Controls.Add(this.m_chkBoxTranslateNonMs);
            this.m_GrpBoxConversionParams.Controls.Add(this.lblScaleFactor);
            this.m_GrpBoxConversionParams.Controls.Add(this.m_txtMergeScaleFactor);
            this.m_GrpBoxConversionParams.Controls.Add(this.m_GrpBoxFilterParams);
            this.m_GrpBoxConversionParams.Controls.Add(this.m_TxtHighRT);
            this.m_GrpBoxConversionParams.Controls.Add(this.lblTo);
            this.m_GrpBoxConversionParams.Controls.Add(this.m_ChkBoxAllowPeak);
            this.m_GrpBoxConversionParams.Controls.Add(this.m_ChkBoxAllowProfile);
            this.m_GrpBoxConversionParams.Controls.Add(this.m_TxtLowRT);
            this.m_GrpBoxConversionParams.Controls.Add(this.m_ChkBoxMergeHigherLevel);
            this.m_GrpBoxConversionParams.Controls.Add(this.lblMins);
            this.m_GrpBoxConversionParams.Controls.Add(this.lblRTLimits);
            resources.ApplyResources(this.m_GrpBoxConversionParams, "m_GrpBoxConversionParams");
            this.m_GrpBoxConversionParams.Name = "m_GrpBoxConversionParams";
            this.m_GrpBoxConversionParams.TabStop = false;
            // 
            // m_chkBoxTranslateNonMs
            // 
            resources.ApplyResources(this.m_chkBoxTranslateNonMs, "m_chkBoxTranslateNonMs");
            this.m_chkBoxTranslateNonMs.Checked = true;
            this.m_chkBoxTranslateNonMs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkBoxTranslateNonMs.Name = "m_chkBoxTranslateNonMs";
            this.m_chkBoxTranslateNonMs.UseVisualStyleBackColor = true;
            // 
            // lblScaleFactor
            // 
            resources.ApplyResources(this.lblScaleFactor, "lblScaleFactor");
            this.lblScaleFactor.Name = "lblScaleFactor";
            // 
            // m_txtMergeScaleFactor
            // 
            resources.ApplyResources(this.m_txtMergeScaleFactor, "m_txtMergeScaleFactor");
            this.m_txtMergeScaleFactor.Name = "m_txtMergeScaleFactor";
            // 
            // m_GrpBoxFilterParams
            // 
            this.m_GrpBoxFilterParams.Controls.Add(this.label7);
            this.m_GrpBoxFilterParams.Controls.Add(this.label6);
            this.m_GrpBoxFilterParams.Controls.Add(this.lblBasePeak);
            this.m_GrpBoxFilterParams.Controls.Add(this.lblCounts);
            this.m_GrpBoxFilterParams.Controls.Add(this.m_TxtPctThreshold);
            this.m_GrpBoxFilterParams.Controls.Add(this.m_TxtAbsThreshold);
            resources.ApplyResources(this.m_GrpBoxFilterParams, "m_GrpBoxFilterParams");
            this.m_GrpBoxFilterParams.Name = "m_GrpBoxFilterParams";
            this.m_GrpBoxFilterParams.TabStop = false;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // lblBasePeak
            // 
            resources.ApplyResources(this.lblBasePeak, "lblBasePeak");
            this.lblBasePeak.Name = "lblBasePeak";
            // 
            // lblCounts
            // 
            resources.ApplyResources(this.lblCounts, "lblCounts");
            this.lblCounts.Name = "lblCounts";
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
            // m_TxtHighRT
            // 
            resources.ApplyResources(this.m_TxtHighRT, "m_TxtHighRT");
            this.m_TxtHighRT.Name = "m_TxtHighRT";
            // 
            // lblTo
            // 
            resources.ApplyResources(this.lblTo, "lblTo");
            this.lblTo.Name = "lblTo";
            // 
            // m_ChkBoxAllowPeak
            // 
            resources.ApplyResources(this.m_ChkBoxAllowPeak, "m_ChkBoxAllowPeak");
            this.m_ChkBoxAllowPeak.Checked = true;
            this.m_ChkBoxAllowPeak.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_ChkBoxAllowPeak.Name = "m_ChkBoxAllowPeak";
            this.m_ChkBoxAllowPeak.UseVisualStyleBackColor = true;
            // 
            // m_ChkBoxAllowProfile
            // 
            resources.ApplyResources(this.m_ChkBoxAllowProfile, "m_ChkBoxAllowProfile");
            this.m_ChkBoxAllowProfile.Checked = true;
            this.m_ChkBoxAllowProfile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_ChkBoxAllowProfile.Name = "m_ChkBoxAllowProfile";
            this.m_ChkBoxAllowProfile.UseVisualStyleBackColor = true;
            // 
            // m_TxtLowRT
            // 
            resources.ApplyResources(this.m_TxtLowRT, "m_TxtLowRT");
            this.m_TxtLowRT.Name = "m_TxtLowRT";
            // 
            // m_ChkBoxMergeHigherLevel
            // 
            resources.ApplyResources(this.m_ChkBoxMergeHigherLevel, "m_ChkBoxMergeHigherLevel");
            this.m_ChkBoxMergeHigherLevel.Checked = true;
            this.m_ChkBoxMergeHigherLevel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_ChkBoxMergeHigherLevel.Name = "m_ChkBoxMergeHigherLevel";
            this.m_ChkBoxMergeHigherLevel.UseVisualStyleBackColor = true;
            // 
            // lblMins
            // 
            resources.ApplyResources(this.lblMins, "lblMins");
            this.lblMins.Name = "lblMins";
            // 
            // lblRTLimits
            // 
            resources.ApplyResources(this.lblRTLimits, "lblRTLimits");
            this.lblRTLimits.Name = "lblRTLimits";
            // 
            // MzXmlAndIonTrapOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_GrpBoxConversionParams);
            this.Name = "MzXmlAndIonTrapOptionsControl";
            this.m_GrpBoxConversionParams.ResumeLayout(false);
            this.m_GrpBoxConversionParams.PerformLayout();
            this.m_GrpBoxFilterParams.ResumeLayout(false);
            this.m_GrpBoxFilterParams.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox m_GrpBoxConversionParams;
        private System.Windows.Forms.GroupBox m_GrpBoxFilterParams;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblBasePeak;
        private System.Windows.Forms.Label lblCounts;
        private System.Windows.Forms.TextBox m_TxtPctThreshold;
        private System.Windows.Forms.TextBox m_TxtAbsThreshold;
        private System.Windows.Forms.TextBox m_TxtHighRT;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.CheckBox m_ChkBoxAllowPeak;
        private System.Windows.Forms.CheckBox m_ChkBoxAllowProfile;
        private System.Windows.Forms.TextBox m_TxtLowRT;
        private System.Windows.Forms.CheckBox m_ChkBoxMergeHigherLevel;
        private System.Windows.Forms.Label lblMins;
        private System.Windows.Forms.Label lblRTLimits;
        private System.Windows.Forms.TextBox m_txtMergeScaleFactor;
        private System.Windows.Forms.Label lblScaleFactor;
        private System.Windows.Forms.CheckBox m_chkBoxTranslateNonMs;
    }
}
