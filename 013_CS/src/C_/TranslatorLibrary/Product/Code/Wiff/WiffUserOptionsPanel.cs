/*
 * A WinForms options panel for translation output. It keeps the destination folder, overwrite,
 * compression, profile storage mode and profile-to-peak threshold settings in private fields and
 * mirrors them into radio buttons, check boxes and text boxes. Property setters push values into
 * the controls, detaching the matching CheckedChanged handler so the push does not echo back,
 * while event handlers pull user edits back into the properties. Text entries are checked by
 * ValidateDestinationPath and three Validate...WiffTransParam methods, which return false and
 * leave a localized message in m_ErrMesg for the error provider to show. FileType reshapes the
 * layout and hands MZXML and IONTRAP settings to the embedded MzXmlAndIonTrapOptionsControl.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Globalization;

using Infragistics.Win;

using Agilent.MassSpectrometry.DataAnalysis;
using Translator.Resources;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public partial class WiffUserOptionsControl : UserControl
    {

        #region Private Members

        /// <summary>
        /// Indicates if to create new files at a different location (or same)
        /// User should be able to set this
        /// </summary>
        bool m_NewLocation = false;

        /// <summary>
        /// Indicates if to overwrite existing files or prompt if files already exist
        /// /// User should be able to set this
        /// </summary>
        bool m_OverWrite = false;

        /// <summary>
        /// Indicates the compression scheme used for the written data files
        /// </summary>
        long m_Scheme_Compression = 0;

        /// <summary>
        /// Indicates whether the control is active
        /// </summary>
        bool m_Active = false;

        /// <summary>
        /// Indicates the new destination path for wiff file creation if path different
        /// </summary>
        string m_DestinationPath;

        /// <summary>
        /// Absolute Threshold for profile to peak conversion
        /// </summary>
        double m_AbsThreshold;

        /// <summary>
        /// Percentage Threshold for profile to peak conversion
        /// </summary>
        double m_PerThreshold;

        /// <summary>
        /// Maximum peaks per spectrum to be saved while translating, basically
        /// absolute threshold will be overridden by this count
        /// </summary>
        int m_MaxPkCount;

        /// <summary>
        /// ErrorProvider object
        /// </summary>
        private CoreUIErrorProvider m_errProvider;

        /// <summary>
        /// Indicates if the maximum peak count limit is applied
        /// </summary>
        private bool m_LimitPeakCount;

        /// <summary>
        /// Indicates if the absolute threshold is applied
        /// </summary>
        private bool m_IsAbsThresholdApplicable;

        /// <summary>
        /// Indicates if the percentage threshold is applied
        /// </summary>
        private bool m_IsPctThresholdApplicable;

        /// <summary>
        /// Set after each method returns and is used in displaying Error while validation
        /// </summary>
        private String m_ErrMesg = String.Empty;

        /// <summary>
        /// Indicates the type of file thats being created by the UI can be  WIFF, CHEMSTATION ETC
        /// </summary>
        TranslationFileTypes m_FileType = TranslationFileTypes.WIFF;

        /// <summary>
        /// Indicates the file format of the converted spectral data
        /// </summary>
        ProfileTranslationMode m_ProfileTranslationMode = ProfileTranslationMode.ProfileAndPeak;

        #endregion
    
        #region Public Events

        /// <summary>
        /// Signature of TransParamsChangeEvent; every raise site in this class passes this control
        /// as sender and EventArgs.Empty as the arguments.
        /// </summary>
        public delegate void DelegateTransParamsChangeEvent(object sender, EventArgs args);

        /// <summary>
        /// Event to be passed on whenever there is a change in the Wiff translation params
        /// </summary>
        public event DelegateTransParamsChangeEvent TransParamsChangeEvent;

        /// <summary>
        /// Embedded options panel, created in InitializeComponent with starting values such as
        /// absolute threshold "200", percentage "0.01" and file type WIFF. FileType shows it only
        /// for MZXML and IONTRAP, and ValidateParameters and RestoreDefaultWiffTransParams delegate
        /// to it.
        /// </summary>
        MzXmlAndIonTrapOptionsControl mzXmlOptionsControl;

        /// <summary>
        /// Exposes the embedded panel so callers can read or set its own settings directly; there
        /// is no setter, so the instance stays the one InitializeComponent created.
        /// </summary>
        public MzXmlAndIonTrapOptionsControl MzXmlAndIonTrapOptionsControl
        {
            get
            {
                return mzXmlOptionsControl;
            }
        }
        


        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the Absolute Threshold param for Profile to PEak conversion
        /// </summary>
        [Browsable(false)]
        public bool IsAbsoluteThresholdApplicable
        {
            get
            {
                return m_IsAbsThresholdApplicable;
            }
            set
            {
                m_IsAbsThresholdApplicable = value;
                // The check box is synced with its handler detached so
                // OnChkBoxAbsThresholdCheckedChanged does not re-enter this setter. The text box
                // Enabled change is not shielded, so it still raises
                // OnTxtAbsThresholdEnabledChanged, which validates the text or clears the icon.
                // This enables the text box from the flag alone, without looking at the profile
                // translation mode as EnableProfileToPeakChkBox does.
                m_ChkBoxAbsThreshold.CheckedChanged -= OnChkBoxAbsThresholdCheckedChanged;
                m_ChkBoxAbsThreshold.Checked = m_IsAbsThresholdApplicable;
                m_TxtAbsThreshold.Enabled = m_IsAbsThresholdApplicable;
                m_ChkBoxAbsThreshold.CheckedChanged += OnChkBoxAbsThresholdCheckedChanged;
            }
        }

        /// <summary>
        /// Gets or sets the Percentage Threshold param for Profile to PEak conversion
        /// </summary>
        [Browsable(false)]
        public bool IsPercentageThresholdApplicable
        {
            get
            {
                return m_IsPctThresholdApplicable;
            }
            set
            {
                m_IsPctThresholdApplicable = value;
                // Same pattern as the absolute threshold flag: the check box is set with its
                // handler detached, and the text box Enabled change raises
                // OnTxtPctThresholdEnabledChanged to validate or clear the icon.
                m_ChkBoxPctThreshold.CheckedChanged -= OnChkBoxPctThresholdCheckedChanged;
                m_ChkBoxPctThreshold.Checked = m_IsPctThresholdApplicable;
                m_TxtPctThreshold.Enabled = m_IsPctThresholdApplicable;
                m_ChkBoxPctThreshold.CheckedChanged += OnChkBoxPctThresholdCheckedChanged;
            }
        }

        /// <summary>
        /// Gets or sets whether the Max peak count param for Profile to PEak conversion is applied
        /// </summary>
        [Browsable(false)]
        public bool IsMaxPeakCountApplicable
        {
            get
            {
                return m_LimitPeakCount;
            }
            set
            {
                m_LimitPeakCount = value;
                // Same pattern for the peak count limit; enabling m_TxtMaxPkCount here makes
                // OnTxtMaxPkCountEnabledChanged check its current text at once.
                m_ChkBoxLimitPeakCount.CheckedChanged -= OnChkBoxLimitPeakCountCheckedChanged;
                m_ChkBoxLimitPeakCount.Checked = m_LimitPeakCount;
                m_TxtMaxPkCount.Enabled = m_LimitPeakCount;
                m_ChkBoxLimitPeakCount.CheckedChanged += OnChkBoxLimitPeakCountCheckedChanged;
            }
        }

        /// <summary>
        /// Gets or sets the path type flag
        /// </summary>
        [Browsable(false)]
        public bool IsAbsolutePath
        {
            get
            {
                // Reports the different-location choice held in m_NewLocation; it says nothing
                // about whether the typed path is rooted.
                return m_NewLocation;
            }
            set
            {
                m_NewLocation = value;
                // True checks the different-location option and enables the path box and Browse
                // button directly. False only checks the same-location option; WinForms then
                // unchecks the sibling radio button, whose still-attached
                // OnDifferentLocationOptionCheckedChanged disables those controls, clears the path
                // error and raises TransParamsChangeEvent.
                if (m_NewLocation)
                {
                    // With this handler detached, only the sibling's handler runs when the
                    // same-location option is unchecked, and for that transition it just raises
                    // TransParamsChangeEvent.
                    m_OptionDifferentLocation.CheckedChanged -= OnDifferentLocationOptionCheckedChanged;
                    m_OptionDifferentLocation.Checked = true;
                    m_TxtLocation.Enabled = true;
                    m_ButtonBrowse.Enabled = true;
                    m_OptionDifferentLocation.CheckedChanged += OnDifferentLocationOptionCheckedChanged;
                }
                else
                {
                    m_OptionSameLocation.CheckedChanged -= OnSameLocationOptionCheckedChanged;
                    m_OptionSameLocation.Checked = true;
                    m_OptionSameLocation.CheckedChanged += OnSameLocationOptionCheckedChanged;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Absolute Threshold param for Profile to PEak conversion
        /// </summary>
        [Browsable(false)]
        public double AbsoluteThreshold
        {
            get
            {
                return m_AbsThreshold;
            }
            set
            {
                // Stores the number only, with no range check and no update of m_TxtAbsThreshold,
                // so the text box and this value can differ until CurrentAbsoluteThreshold or the
                // Validating handler brings them together.
                m_AbsThreshold = value;
            }
        }

        /// <summary>
        /// Gets or sets the Percentage Threshold param for Profile to PEak conversion
        /// </summary>
        [Browsable(false)]
        public double PercentageThreshold
        {
            get
            {
                return m_PerThreshold;
            }
            set
            {
                // Stores the number only; m_TxtPctThreshold is not updated and the 0 to 100 range
                // is not checked here.
                m_PerThreshold = value;
            }
        }

        /// <summary>
        /// Gets or sets the overwrite flag
        /// </summary>
        [Browsable(false)]
        public bool Overwrite
        {
            get
            {
                return m_OverWrite;
            }
            set
            {
                m_OverWrite = value;
                // Checks the matching radio button with its own handler detached. WinForms
                // unchecks the sibling, whose handler computes the same Overwrite value and
                // re-enters this setter once; that second pass ends because the button is already
                // checked and raises nothing.
                if (m_OverWrite)
                {
                    m_OptionAlwaysOverwrite.CheckedChanged -= OnAlwaysOverwriteOptionCheckedChanged;
                    m_OptionAlwaysOverwrite.Checked = true;
                    m_OptionAlwaysOverwrite.CheckedChanged += OnAlwaysOverwriteOptionCheckedChanged;
                }
                else
                {
                    m_OptionAskToOverwrite.CheckedChanged -= OnAskToOverwriteOptionCheckedChanged;
                    m_OptionAskToOverwrite.Checked = true;
                    m_OptionAskToOverwrite.CheckedChanged += OnAskToOverwriteOptionCheckedChanged;
                }
            }
        }

        /// <summary>
        /// Gets or sets the active flag
        /// </summary>
        [Browsable(false)]
        public bool Active
        {
            get
            {
                return m_Active;
            }
            set
            {
                m_Active = value;
                // Setting Enabled on the UserControl makes every child control unusable while
                // m_Active is false.
                Enabled = m_Active;
            }
        }

        /// <summary>
        /// Gets or sets the path
        /// </summary>
        [Browsable(false)]
        public string DestinationPath
        {
            get
            {
                return m_DestinationPath;
            }
            set
            {
                // Stores the string as given; nothing here validates it or writes it to
                // m_TxtLocation.
                m_DestinationPath = value;
            }
        }

        /// <summary>
        /// Gets or sets the Destination path
        /// </summary>
        [Browsable(false)]
        public string CurrentDestinationPath
        {
            get
            {
                // Returns the raw text, which can differ from DestinationPath when the last entry
                // failed validation.
                return m_TxtLocation.Text;
            }
            set
            {
                // The text is written first because ValidateDestinationPath reads
                // m_TxtLocation.Text rather than value. DestinationPath changes only when the text
                // passes, and it receives the untrimmed value. On failure the icon is shown only
                // when the different-location option is selected.
                m_TxtLocation.Text = value;
                if (ValidateDestinationPath())
                {
                    DestinationPath = value;
                }
                else
                {
                    if (IsAbsolutePath)
                        m_errProvider.SetError(m_TxtLocation, m_ErrMesg);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Absolute Threshold param for Profile to PEak conversion
        /// </summary>
        [Browsable(false)]
        public string CurrentAbsoluteThreshold
        {
            get
            {
                // Returns the raw text, which can differ from AbsoluteThreshold when the last
                // entry failed validation.
                return m_TxtAbsThreshold.Text;
            }
            set
            {
                // Text first, then validation of that text, then the invariant-culture parse. For
                // example "-5" fails, leaves AbsoluteThreshold at its old value and shows the
                // invalid-number message only if the absolute threshold check box is ticked.
                m_TxtAbsThreshold.Text = value;
                if (ValidateAbsthresholdWiffTransParam())
                {
                    AbsoluteThreshold = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                }
                else
                {
                    if (IsAbsoluteThresholdApplicable)
                        m_errProvider.SetError(m_TxtAbsThreshold, m_ErrMesg);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Percentage Threshold param for Profile to PEak conversion
        /// </summary>
        [Browsable(false)]
        public string CurrentPercentageThreshold
        {
            get
            {
                return m_TxtPctThreshold.Text;
            }
            set
            {
                // Same sequence as the absolute threshold: "150" fails the under-100 rule, keeps
                // the previous PercentageThreshold and shows the percentage message only while the
                // percentage check box is ticked.
                m_TxtPctThreshold.Text = value;
                if (ValidatePerthresholdWiffTransParam())
                {
                    PercentageThreshold = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                }
                else
                {
                    if (IsPercentageThresholdApplicable)
                        m_errProvider.SetError(m_TxtPctThreshold, m_ErrMesg);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Max peak count param for Profile to PEak conversion
        /// </summary>
        [Browsable(false)]
        public string CurrentMaxPeakCount
        {
            get
            {
                return m_TxtMaxPkCount.Text;
            }
            set
            {
                // Same sequence for the peak count; "12.5" fails integer parsing, so MaxPeakCount
                // keeps its value and the icon appears only while the limit check box is ticked.
                m_TxtMaxPkCount.Text = value;
                if (ValidateMaxPeakCountWiffTransParam())
                {
                    MaxPeakCount = Convert.ToInt32(value, CultureInfo.InvariantCulture);
                }
                else
                {
                    if (IsMaxPeakCountApplicable)
                        m_errProvider.SetError(m_TxtMaxPkCount, m_ErrMesg);
                }
            }
        }


        /// <summary>
        /// Gets or sets the compression scheme
        /// </summary>
        [Browsable(false)]
        public long CompressDataFiles
        {
            get
            {
                return m_Scheme_Compression;
            }
            set
            {
                m_Scheme_Compression = value;
                m_ChkBoxCompress.CheckedChanged -= OnCompressionSchemeChanged;
                // Only 0 and 1 move the check box, to unchecked and checked; any other number is
                // stored but leaves the box as it was. The handler is detached so
                // OnCompressionSchemeChanged cannot write 0 or 1 back over the stored scheme.
                if (m_Scheme_Compression == 0)
                {
                    m_ChkBoxCompress.Checked = false;
                }
                else if (m_Scheme_Compression == 1)
                {
                    m_ChkBoxCompress.Checked = true;
                }
                m_ChkBoxCompress.CheckedChanged += OnCompressionSchemeChanged;
                
            }
        }

        /// <summary>
        /// Gets or sets the Max peak count param for Profile to PEak conversion
        /// </summary>
        [Browsable(false)]
        public int MaxPeakCount
        {
            get
            {
                return m_MaxPkCount;
            }
            set
            {
                // Stores the number only; the text box is not updated and no sign check is made
                // here.
                m_MaxPkCount = value;
            }
        }


        [Browsable(false)]
        public ProfileTranslationMode ProfileDataTranslationMode
        {
            set
            {
                m_ProfileTranslationMode = value;

                // Any mode other than ProfileOnly and OnlyPeak falls to ProfileAndPeak. Checking a
                // button here is not shielded from its handler, so when the check state changes
                // OnProfileTranslationModeChanged runs, re-derives the same mode, enables or
                // disables the profile-to-peak controls and raises TransParamsChangeEvent; an
                // already checked button triggers nothing.
                if (m_ProfileTranslationMode == ProfileTranslationMode.ProfileOnly)
                {
                    m_OptionProfileOnly.Checked = true;
                }
                else if (m_ProfileTranslationMode == ProfileTranslationMode.OnlyPeak)
                {
                    m_OptionPeakOnly.Checked = true;
                }
                else
                {
                    m_OptionProfileAndPeak.Checked = true;
                }
            }
            get
            {
                return m_ProfileTranslationMode;
            }
        }

        /// <summary>
        /// Gets or sets the output type
        /// </summary>
        [Browsable(false)]
        public TranslationFileTypes FileType
        {
            get
            {
                return m_FileType;
            }
            set
            {
                m_FileType = value;

                // Hides the profile storage group and moves the overwrite group beside the
                // data-file-creation group, at the same top and height and 5 pixels to its right.
                // The control then shrinks to that height plus 10; a 90-pixel group gives a
                // 100-pixel control.
                if (m_FileType == TranslationFileTypes.CHEMSTATION)
                {
                    m_GrpBoxTranslateDataFormat.Visible = false;
                    m_GrpOverwriteFiles.Top = m_GrpDataFileCreation.Top;
                    m_GrpOverwriteFiles.Left = m_GrpDataFileCreation.Right + 5;
                    m_GrpOverwriteFiles.Height = m_GrpDataFileCreation.Height;

                    this.Height = m_GrpOverwriteFiles.Height + 10;
                    mzXmlOptionsControl.Visible = false;

                }
                else if (m_FileType == TranslationFileTypes.WIFF)
                {
                    // Only visibility changes for WIFF; no positions or sizes are set in this
                    // branch.
                    m_GrpBoxTranslateDataFormat.Visible = true;
                    mzXmlOptionsControl.Visible = false;
                }
                else if (m_FileType == TranslationFileTypes.MZXML)
                {
                    m_GrpBoxTranslateDataFormat.Visible = false;
                    mzXmlOptionsControl.Visible = true;
                    mzXmlOptionsControl.ReorganizeUI(TranslationFileTypes.MZXML);

                    mzXmlOptionsControl.Left = m_GrpBoxTranslateDataFormat.Left;
                    mzXmlOptionsControl.Top = m_GrpBoxTranslateDataFormat.Top;
                    // The embedded panel takes the profile group's place, and the two left-hand
                    // groups split its height. For a 300-pixel panel, data-file creation gets
                    // 300/2-5 = 145, overwrite gets 300/2-3 = 147 and starts 5 pixels below the
                    // creation group's bottom.
                    m_GrpDataFileCreation.Height = mzXmlOptionsControl.Height/2-5;
                    m_GrpOverwriteFiles.Height = mzXmlOptionsControl.Height / 2 - 3;
                    m_GrpOverwriteFiles.Top = m_GrpDataFileCreation.Bottom + 5;
                }
                else if (m_FileType == TranslationFileTypes.IONTRAP)
                {
                    m_GrpBoxTranslateDataFormat.Visible = false;
                    // Same layout as MZXML; this branch differs only in the mode passed to
                    // ReorganizeUI and in calling it before the panel is made visible.
                    mzXmlOptionsControl.ReorganizeUI(TranslationFileTypes.IONTRAP);
                    mzXmlOptionsControl.Visible = true;
                    mzXmlOptionsControl.Left = m_GrpBoxTranslateDataFormat.Left;
                    mzXmlOptionsControl.Top = m_GrpBoxTranslateDataFormat.Top;
                    m_GrpDataFileCreation.Height = mzXmlOptionsControl.Height / 2 - 5;
                    m_GrpOverwriteFiles.Height = mzXmlOptionsControl.Height / 2 - 3;
                    m_GrpOverwriteFiles.Top = m_GrpDataFileCreation.Bottom + 5;
                }
            }
        }
        #endregion
       
        #region Constructor

        public WiffUserOptionsControl()
        {
            // Must run first: it creates every child control that the localized texts, handlers
            // and defaults below touch.
            InitializeComponent();

            // initialize localized text
            m_GrpDataFileCreation.Text = BaseUtilities.GetResourceString("lbl_DataFileCreation", true);
            m_GrpOverwriteFiles.Text = BaseUtilities.GetResourceString("lbl_Overwritefiles", true);
            m_GrpProfileToPeak.Text = BaseUtilities.GetResourceString("lbl_ProfileToPeak", true);
            m_GrpBoxTranslateDataFormat.Text = BaseUtilities.GetResourceString("lbl_Profilemodedatastorage", true);

            m_OptionAlwaysOverwrite.Text = BaseUtilities.GetResourceString("lbl_AlwaysOverwrite", true);
            m_OptionAskToOverwrite.Text = BaseUtilities.GetResourceString("lbl_PromptBeforeOverwrite", true);
            m_OptionSameLocation.Text = BaseUtilities.GetResourceString("lbl_SameLocation", true);
            m_OptionDifferentLocation.Text = BaseUtilities.GetResourceString("lbl_AtLocation", true);
            m_ButtonBrowse.Text = BaseUtilities.GetResourceString("btn_Browse", true);
            m_OptionPeakOnly.Text = BaseUtilities.GetResourceString("lbl_PeakData", true);
            m_OptionProfileOnly.Text = BaseUtilities.GetResourceString("lbl_ProfileData", true);
            m_OptionProfileAndPeak.Text = BaseUtilities.GetResourceString("lbl_PeakAndProfile", true);
            m_ChkBoxCompress.Text = BaseUtilities.GetResourceString("lbl_CompressData", true);

            m_ChkBoxAbsThreshold.Text = BaseUtilities.GetResourceString("lbl_Absoluteheight", true);
            m_ChkBoxPctThreshold.Text = BaseUtilities.GetResourceString("lbl_RelativeHeight", true);
            m_ChkBoxLimitPeakCount.Text = BaseUtilities.GetResourceString("lbl_MaxPkCount", true);
            label1.Text = BaseUtilities.GetResourceString("lbl_Counts", true);
            label2.Text = BaseUtilities.GetResourceString("lbl_BasePeakPCT", true);

            // Attached before the defaults are applied, so that applying them runs the handlers
            // that enable controls and show or clear icons. If a setter ran before this call, its
            // += would attach a handler that this method then attaches a second time.
            EnableEventHandlers();

            // Created before InitializeProperties because RestoreDefaultWiffTransParams and the
            // handlers it sets off call m_errProvider.SetError.
            m_errProvider = new CoreUIErrorProvider(this); //ErrorProvider is a component
            m_errProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            m_errProvider.Icon = Resource.erroricon;
            
            // Applies the defaults, which also raises TransParamsChangeEvent; no outside
            // subscriber can be attached while the constructor is still running.
            InitializeProperties();

        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Runs when the percentage check box flips. Routing through
        /// IsPercentageThresholdApplicable keeps the flag and the text box Enabled state in step; a
        /// newly ticked box then shows any error for the current text, and an unticked box clears
        /// it. TransParamsChangeEvent is raised even when sender is not a CheckBox.
        /// </summary>
        private void OnChkBoxPctThresholdCheckedChanged(object sender, EventArgs e)
        {
            if (sender is CheckBox)
            {
                CheckBox tmp_ChkBox = (CheckBox)sender;

                // The setter detaches this handler while re-setting Checked, so this call does not
                // recurse.
                IsPercentageThresholdApplicable = m_ChkBoxPctThreshold.Checked;

                if (tmp_ChkBox.Checked == true)
                {
                    if (!ValidatePerthresholdWiffTransParam())
                    {
                        m_errProvider.SetError(m_TxtPctThreshold, m_ErrMesg);
                    }
                }
                else
                {
                    m_errProvider.SetError(m_TxtPctThreshold, String.Empty);
                }
            }

            EventHelper.FireEventSynchronously(TransParamsChangeEvent, new object[] { this, EventArgs.Empty });
        }

        /// <summary>
        /// Same flow as the percentage check box, for the peak count limit and m_TxtMaxPkCount.
        /// </summary>
        private void OnChkBoxLimitPeakCountCheckedChanged(object sender, EventArgs e)
        {
            if (sender is CheckBox)
            {
                CheckBox tmp_ChkBox = (CheckBox)sender;

                // Non-recursive for the same reason: the setter detaches this handler before
                // touching Checked.
                IsMaxPeakCountApplicable = m_ChkBoxLimitPeakCount.Checked;

                if (tmp_ChkBox.Checked == true)
                {
                    if (!ValidateMaxPeakCountWiffTransParam())
                    {
                        m_errProvider.SetError(m_TxtMaxPkCount, m_ErrMesg);
                    }
                }
                else
                {
                    m_errProvider.SetError(m_TxtMaxPkCount, String.Empty);
                }
            }

            EventHelper.FireEventSynchronously(TransParamsChangeEvent, new object[] { this, EventArgs.Empty });
        }

        /// <summary>
        /// Same flow as the percentage check box, for the absolute threshold and m_TxtAbsThreshold.
        /// </summary>
        private void OnChkBoxAbsThresholdCheckedChanged(object sender, EventArgs e)
        {
            if (sender is CheckBox)
            {
                CheckBox tmp_ChkBox = (CheckBox)sender;

                IsAbsoluteThresholdApplicable = m_ChkBoxAbsThreshold.Checked;

                if (tmp_ChkBox.Checked == true)
                {
                    if (!ValidateAbsthresholdWiffTransParam())
                    {
                        m_errProvider.SetError(m_TxtAbsThreshold, m_ErrMesg);
                    }
                }
                else
                {
                    m_errProvider.SetError(m_TxtAbsThreshold, String.Empty);
                }
            }

            EventHelper.FireEventSynchronously(TransParamsChangeEvent, new object[] { this, EventArgs.Empty });
        }


        /// <summary>
        /// Any key press clears the icon on this box; the text is checked again only when the box
        /// raises Validating on losing focus.
        /// </summary>
        private void OnTxtAbsThresholdKeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox tmp_TextBoxCtrl = sender as TextBox;

            m_errProvider.SetError(tmp_TextBoxCtrl, String.Empty);
        }

        /// <summary>
        /// Keeps the path box and Browse button enabled exactly while this option is checked.
        /// Checking it records the choice through IsAbsolutePath and validates the typed path at
        /// once; unchecking clears the path error, because ValidateParameters skips the path check
        /// when the option is off.
        /// </summary>
        private void OnDifferentLocationOptionCheckedChanged(object sender, EventArgs e)
        {
            m_ButtonBrowse.Enabled = this.m_OptionDifferentLocation.Checked;
            m_TxtLocation.Enabled = this.m_OptionDifferentLocation.Checked;
            if (m_OptionDifferentLocation.Checked)
            {
                IsAbsolutePath = true;
                if (!ValidateDestinationPath())
                {
                    m_errProvider.SetError(m_TxtLocation, m_ErrMesg);
                }
            }
            else
            {
                m_errProvider.SetError(m_TxtLocation, String.Empty);
            }

            EventHelper.FireEventSynchronously(TransParamsChangeEvent, new object[] { this, EventArgs.Empty });
        }

        private void OnBrowseButtonClicked(object sender, EventArgs e)
        {
            // The old icon is cleared on entry so that only the result of the check below is
            // shown.
            m_errProvider.SetError(m_TxtLocation, String.Empty);
            m_FolderBrowserDialog.Description = BaseUtilities.GetResourceString("msg_SelectDestination", true);
            if (m_FolderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                m_TxtLocation.Text = m_FolderBrowserDialog.SelectedPath;
            }
            // Runs even when the dialog is cancelled, so the unchanged text is checked again and
            // its icon comes back if it is still invalid.
            if (ValidateDestinationPath())
            {
                DestinationPath = m_TxtLocation.Text;
            }
            else
            {
                m_errProvider.SetError(m_TxtLocation, m_ErrMesg);
            }

            EventHelper.FireEventSynchronously(TransParamsChangeEvent, new object[] { this, EventArgs.Empty });
        }

        /// <summary>
        /// Only the checked transition updates state; the unchecked transition, which happens
        /// whenever the different-location option is chosen, still raises TransParamsChangeEvent.
        /// </summary>
        private void OnSameLocationOptionCheckedChanged(object sender, EventArgs e)
        {
            if (m_OptionSameLocation.Checked == true)
            {
                IsAbsolutePath = false;
                m_errProvider.SetError(m_TxtLocation, String.Empty);
            }

            EventHelper.FireEventSynchronously(TransParamsChangeEvent, new object[] { this, EventArgs.Empty });
        }

        /// <summary>
        /// Keeps Overwrite equal to this button's state through the setter; neither overwrite
        /// handler raises TransParamsChangeEvent.
        /// </summary>
        private void OnAskToOverwriteOptionCheckedChanged(object sender, EventArgs e)
        {
            if (m_OptionAskToOverwrite.Checked == true)
            {
                Overwrite = false;
            }
            else
            {
                Overwrite = true;
            }

        }

        private void OnAlwaysOverwriteOptionCheckedChanged(object sender, EventArgs e)
        {
            if (m_OptionAlwaysOverwrite.Checked == true)
            {
                Overwrite = true;
            }
            else
            {
                Overwrite = false;
            }

        }

        /// <summary>
        /// Shared by the three profile mode buttons. Each choice raises CheckedChanged on both the
        /// button losing and the button gaining the check, so only the gaining one, with Checked
        /// true, is acted on; this gives one mode update and one event per choice.
        /// </summary>
        private void OnProfileTranslationModeChanged(object sender, EventArgs e)
        {
            if (sender is RadioButton)
            {
                RadioButton obj = (RadioButton)sender;

                if (obj.Checked)
                {
                    // Get the translation mode 

                    if (obj == m_OptionPeakOnly)
                    {
                        m_ProfileTranslationMode = ProfileTranslationMode.OnlyPeak;
                    }
                    else if (obj == m_OptionProfileOnly)
                    {
                        m_ProfileTranslationMode = ProfileTranslationMode.ProfileOnly;
                    }
                    else
                    {
                        // Any other sender reaching this branch is m_OptionProfileAndPeak, the
                        // only remaining button wired to this handler.
                        m_ProfileTranslationMode = ProfileTranslationMode.ProfileAndPeak;
                    }

                    // OnlyPeak and ProfileAndPeak enable the threshold controls, ProfileOnly
                    // disables them, before listeners are told of the change.
                    EnableProfileToPeakChkBox(m_ProfileTranslationMode);
                    EventHelper.FireEventSynchronously(TransParamsChangeEvent, new object[] { this, EventArgs.Empty });
                }
            }
        }

        /// <summary>
        /// Typing clears the path icon; the path is checked again in OnTxtLocationValidating.
        /// </summary>
        private void OnTxtLocationKeyPress(object sender, KeyPressEventArgs e)
        {
            m_errProvider.SetError(m_TxtLocation, String.Empty);
        }

        /// <summary>
        /// Clears the percentage icon on any key press; OnTxtPctThresholdValidating checks the text
        /// again when focus leaves.
        /// </summary>
        private void OnTxtPctThresholdKeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox tmp_TextBoxCtrl = sender as TextBox;

            m_errProvider.SetError(tmp_TextBoxCtrl, String.Empty);
        }
        /// <summary>
        /// Clears the peak count icon on any key press; OnTxtMaxPkCountValidating checks the text
        /// again when focus leaves.
        /// </summary>
        private void OnTxtMaxPkCountKeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox tmp_TextBoxCtrl = sender as TextBox;

            m_errProvider.SetError(tmp_TextBoxCtrl, String.Empty);
        }

        /// <summary>
        /// Runs when the path box loses focus. A valid path is stored in DestinationPath and, with
        /// a trailing separator, set as the folder dialog's starting selection, so C:\Data becomes
        /// C:\Data\. e.Cancel is never set, so focus can leave a box holding an invalid path.
        /// </summary>
        private void OnTxtLocationValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            m_errProvider.SetError(m_TxtLocation, String.Empty);
            if (ValidateDestinationPath())
            {
                DestinationPath = m_TxtLocation.Text;
                // set browse selection path

                m_FolderBrowserDialog.SelectedPath = m_TxtLocation.Text + Path.DirectorySeparatorChar;
            }
            else
            {
                m_errProvider.SetError(m_TxtLocation, m_ErrMesg);
            }

            EventHelper.FireEventSynchronously(TransParamsChangeEvent, new object[] { this, EventArgs.Empty });
        }

        /// <summary>
        /// Maps the check box to scheme 1 when checked or 0 when unchecked through the
        /// CompressDataFiles setter, which detaches this handler while it re-syncs the box.
        /// </summary>
        private void OnCompressionSchemeChanged(object sender, EventArgs e)
        {
            if (m_ChkBoxCompress.Checked == true)
            {
                CompressDataFiles = 1;
            }
            else
            {
                CompressDataFiles = 0;
            }
        }

        /// <summary>
        /// Attached only to m_TxtMaxPkCount, so sender is the same box the validator reads, and the
        /// parse below cannot fail once validation has passed. An invalid entry keeps the previous
        /// MaxPeakCount.
        /// </summary>
        private void OnTxtMaxPkCountValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox tmp_TextBoxCtrl = sender as TextBox;

            if (ValidateMaxPeakCountWiffTransParam()) // gets the max peak count from txtbox and validates
            {
                MaxPeakCount = Convert.ToInt32(tmp_TextBoxCtrl.Text, CultureInfo.InvariantCulture);
            }
            else
            {
                m_errProvider.SetError(tmp_TextBoxCtrl, m_ErrMesg);
            }

            EventHelper.FireEventSynchronously(TransParamsChangeEvent, new object[] { this, EventArgs.Empty });
        }

        /// <summary>
        /// Attached only to m_TxtPctThreshold; an invalid entry keeps the previous
        /// PercentageThreshold and shows the icon, and the event is raised either way.
        /// </summary>
        private void OnTxtPctThresholdValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox tmp_TextBoxCtrl = sender as TextBox;

            if (ValidatePerthresholdWiffTransParam()) // gets the percentage threshold from txtbox and validates
            {
                PercentageThreshold = Convert.ToDouble(tmp_TextBoxCtrl.Text, CultureInfo.InvariantCulture);
            }
            else
            {
                m_errProvider.SetError(tmp_TextBoxCtrl, m_ErrMesg);
            }

            EventHelper.FireEventSynchronously(TransParamsChangeEvent, new object[] { this, EventArgs.Empty });

        }

        /// <summary>
        /// Attached only to m_TxtAbsThreshold; an invalid entry keeps the previous
        /// AbsoluteThreshold and shows the icon, and the event is raised either way.
        /// </summary>
        private void OnTxtAbsThresholdValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox tmp_TextBoxCtrl = sender as TextBox;

            if (ValidateAbsthresholdWiffTransParam()) // gets the absolute threshold from txtbox and validates
            {
                AbsoluteThreshold = Convert.ToDouble(tmp_TextBoxCtrl.Text, CultureInfo.InvariantCulture);
            }
            else
            {
                m_errProvider.SetError(tmp_TextBoxCtrl, m_ErrMesg);
            }

            EventHelper.FireEventSynchronously(TransParamsChangeEvent, new object[] { this, EventArgs.Empty });
        }

        /// <summary>
        /// Enabling the box checks its text and shows any error at once; disabling clears the icon,
        /// since ValidateParameters skips a limit whose check box is off.
        /// </summary>
        private void OnTxtMaxPkCountEnabledChanged(object sender, EventArgs e)
        {
            if (sender is TextBox)
            {
                TextBox tmp_TextBoxCtrl = sender as TextBox;

                if (tmp_TextBoxCtrl.Enabled == true)
                {
                    if (!ValidateMaxPeakCountWiffTransParam())
                    {
                        m_errProvider.SetError(tmp_TextBoxCtrl, m_ErrMesg);
                    }
                }
                else
                {
                    m_errProvider.SetError(tmp_TextBoxCtrl, String.Empty);
                }
            }
        }


        /// <summary>
        /// Same rule for the percentage box: enabling validates it immediately, disabling removes
        /// its icon.
        /// </summary>
        private void OnTxtPctThresholdEnabledChanged(object sender, EventArgs e)
        {
            if (sender is TextBox)
            {
                TextBox tmp_TextBoxCtrl = sender as TextBox;

                if (tmp_TextBoxCtrl.Enabled == true)
                {
                    if (!ValidatePerthresholdWiffTransParam())
                    {
                        m_errProvider.SetError(tmp_TextBoxCtrl, m_ErrMesg);
                    }
                }
                else
                {
                    m_errProvider.SetError(tmp_TextBoxCtrl, String.Empty);
                }
            }
        }

        /// <summary>
        /// Same rule for the absolute threshold box: enabling validates it immediately, disabling
        /// removes its icon.
        /// </summary>
        private void OnTxtAbsThresholdEnabledChanged(object sender, EventArgs e)
        {
            if (sender is TextBox)
            {
                TextBox tmp_TextBoxCtrl = sender as TextBox;

                if (tmp_TextBoxCtrl.Enabled == true)
                {
                    if (!ValidateAbsthresholdWiffTransParam())
                    {
                        m_errProvider.SetError(tmp_TextBoxCtrl, m_ErrMesg);
                    }
                }
                else
                {
                    m_errProvider.SetError(tmp_TextBoxCtrl, String.Empty);
                }
            }

        }
        #endregion 

        #region Private Methods

        /// <summary>
        /// Validates if the destination path is correct or not
        /// </summary>
        /// <returns></returns>
        private bool ValidateDestinationPath()
        {

            // Reads the text box rather than DestinationPath, so it checks what the user sees;
            // leading and trailing spaces are ignored.
            string destPath = m_TxtLocation.Text;
            destPath = destPath.Trim();


            // An existing directory passes at once, including a relative one that exists under the
            // current working directory. A missing folder passes only if it is non-empty, forms a
            // valid DirectoryInfo and is rooted; C:\Out\New passes while out\new fails.
            if (Directory.Exists(destPath) == false)
            {
                if (String.Empty == destPath)
                {
                    m_ErrMesg = BaseUtilities.GetResourceString("err_BlankField", true);
                    return false;
                }
                try
                {
                    // Built only for its exceptions; each caught type picks its own message, and
                    // other exception types are not caught here.
                    DirectoryInfo dInfo = new DirectoryInfo(destPath); //this will raise an exception if the format is not valid

                }
                catch (ArgumentNullException)
                {
                    m_ErrMesg = BaseUtilities.GetResourceString("err_BlankField", true);
                    return false;
                }
                catch (ArgumentException)
                {
                    m_ErrMesg = BaseUtilities.GetResourceString("err_InvalidChars", true);
                    return false;
                }
                catch (PathTooLongException)
                {
                    m_ErrMesg = BaseUtilities.GetResourceString("err_TooLongPath", true);
                    return false;
                }
                catch (NotSupportedException)
                {
                    m_ErrMesg = BaseUtilities.GetResourceString("err_InvalidLocation", true);
                    return false;
                }

                // An unrooted path that failed Directory.Exists is reported with the
                // non-existing-path message.
                if (!Path.IsPathRooted(destPath))
                {
                    m_ErrMesg = BaseUtilities.GetResourceString("err_NonExistingPath", true);
                    return false;
                }

            }

            return true;
        }

        /// <summary>
        /// Validates if the format string of the Absolute Threshold input is correct
        /// </summary>
        /// <returns></returns>
        private bool ValidateAbsthresholdWiffTransParam()
        {
            // The local hides the AbsoluteThreshold property and its parsed value is discarded;
            // callers parse the text again. Any number from 0 up passes, e.g. "0" and "200.5",
            // while "-1" gets the invalid-number message. Parsing uses the invariant culture, so
            // the decimal separator is a dot whatever the UI culture.
            double AbsoluteThreshold = 0;

            try
            {
                AbsoluteThreshold = Convert.ToDouble(m_TxtAbsThreshold.Text, CultureInfo.InvariantCulture);
                if (AbsoluteThreshold < 0)
                {
                    m_ErrMesg = string.Format(CultureInfo.CurrentUICulture, BaseUtilities.GetResourceString("err_InvalidNumber", true), (m_TxtAbsThreshold.Text));
                    return false;
                }
            }
            catch (Exception)
            {
                // Any exception from parsing lands here; empty text gets the empty-number message
                // and any other text the invalid-number one, formatted with the current UI
                // culture.
                if (m_TxtAbsThreshold.Text.Equals(String.Empty))
                {
                    m_ErrMesg = BaseUtilities.GetResourceString("err_EmptyNumber", true);
                    return false;
                }
                else
                {
                    m_ErrMesg = string.Format(CultureInfo.CurrentUICulture, BaseUtilities.GetResourceString("err_InvalidNumber", true), (m_TxtAbsThreshold.Text));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Validates if the format string of the Percentage Threshold input is correct
        /// </summary>
        /// <returns></returns>
        private bool ValidatePerthresholdWiffTransParam()
        {
            // Accepts 0 up to but not including 100: "0.01" and "99.9" pass, while "100" and
            // "-0.5" fail with the percentage message.
            double PercentageThreshold = 0;

            try
            {
                PercentageThreshold = Convert.ToDouble(m_TxtPctThreshold.Text, CultureInfo.InvariantCulture);
                if ((PercentageThreshold < 0) ||
                   (PercentageThreshold >= 100))
                {
                    m_ErrMesg = string.Format(CultureInfo.CurrentUICulture, BaseUtilities.GetResourceString("err_PctNumberInvalid", true), (m_TxtPctThreshold.Text));
                    return false;
                }
            }
            catch (Exception)
            {
                // Parsing failures split the same way as for the absolute threshold: empty text
                // gets the empty-percentage message, any other text the percentage message.
                if (m_TxtPctThreshold.Text.Equals(String.Empty))
                {
                    m_ErrMesg = BaseUtilities.GetResourceString("err_EmptyPctNumber", true);
                    return false;
                }
                else
                {
                    m_ErrMesg = string.Format(CultureInfo.CurrentUICulture, BaseUtilities.GetResourceString("err_PctNumberInvalid", true), (m_TxtPctThreshold.Text));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Validates if the format string of the MaxPeakCount input is correct
        /// </summary>
        /// <returns></returns>
        private bool ValidateMaxPeakCountWiffTransParam()
        {
            // Accepts whole numbers from 0 upward; "0" passes, "1.5" fails because Convert.ToInt32
            // rejects a decimal string, and a number above int.MaxValue fails through
            // OverflowException.
            int MaxPeakCount = 0;

            try
            {
                MaxPeakCount = Convert.ToInt32(m_TxtMaxPkCount.Text, CultureInfo.InvariantCulture);
                if (MaxPeakCount < 0)
                {
                    m_ErrMesg = string.Format(CultureInfo.CurrentUICulture, BaseUtilities.GetResourceString("err_InvalidNumber", true), (m_TxtMaxPkCount.Text));
                    return false;
                }
            }
            catch (Exception)
            {
                // Both branches build the same invalid-number message, so empty and malformed text
                // read alike to the user.
                if (m_TxtMaxPkCount.Text.Equals(String.Empty))
                {
                    m_ErrMesg = string.Format(CultureInfo.CurrentUICulture, BaseUtilities.GetResourceString("err_InvalidNumber", true), (m_TxtMaxPkCount.Text));
                    return false;
                }
                else
                {
                    m_ErrMesg = string.Format(CultureInfo.CurrentUICulture, BaseUtilities.GetResourceString("err_InvalidNumber", true), (m_TxtMaxPkCount.Text));
                    return false;
                }
            }

            return true;
        }

        #endregion
        
        #region Initializations

        /// <summary>
        /// To attach event handlers
        /// </summary>
        private void EnableEventHandlers()
        {
            // Every handler method in this class is attached here, the shared profile mode handler
            // once per button. The property setters pair each -= with a += so each handler stays
            // attached exactly once.
            m_ButtonBrowse.Click += new EventHandler(OnBrowseButtonClicked);
            m_OptionDifferentLocation.CheckedChanged += OnDifferentLocationOptionCheckedChanged;
            this.m_OptionSameLocation.CheckedChanged += OnSameLocationOptionCheckedChanged;
            this.m_OptionAskToOverwrite.CheckedChanged += OnAskToOverwriteOptionCheckedChanged;
            this.m_OptionAlwaysOverwrite.CheckedChanged += OnAlwaysOverwriteOptionCheckedChanged;
            this.m_TxtLocation.Validating += OnTxtLocationValidating;
            this.m_TxtLocation.KeyPress += OnTxtLocationKeyPress;
            this.m_ChkBoxCompress.CheckedChanged += OnCompressionSchemeChanged;
            m_TxtAbsThreshold.Validating += OnTxtAbsThresholdValidating;
            m_TxtPctThreshold.Validating += OnTxtPctThresholdValidating;
            m_TxtMaxPkCount.Validating += OnTxtMaxPkCountValidating;
            m_TxtAbsThreshold.KeyPress += OnTxtAbsThresholdKeyPress;
            m_TxtPctThreshold.KeyPress += OnTxtPctThresholdKeyPress;
            m_TxtMaxPkCount.KeyPress += OnTxtMaxPkCountKeyPress;
            m_ChkBoxAbsThreshold.CheckedChanged += OnChkBoxAbsThresholdCheckedChanged;
            m_ChkBoxLimitPeakCount.CheckedChanged += OnChkBoxLimitPeakCountCheckedChanged;
            m_ChkBoxPctThreshold.CheckedChanged += OnChkBoxPctThresholdCheckedChanged;
            m_TxtAbsThreshold.EnabledChanged += OnTxtAbsThresholdEnabledChanged;
            m_TxtPctThreshold.EnabledChanged += OnTxtPctThresholdEnabledChanged;
            m_TxtMaxPkCount.EnabledChanged += OnTxtMaxPkCountEnabledChanged;
            m_OptionProfileOnly.CheckedChanged += OnProfileTranslationModeChanged;
            m_OptionPeakOnly.CheckedChanged += OnProfileTranslationModeChanged;
            m_OptionProfileAndPeak.CheckedChanged += OnProfileTranslationModeChanged;
        }//end EnableHandlers

        private void InitializeProperties()
        {
            // Applies the defaults, which resets the controls, the embedded panel and the icons.
            RestoreDefaultWiffTransParams();
        }//Initialize Properties

        /// <summary>
        /// Enables or disables the pkconversion checkbox w.r.t profile translation mode
        /// </summary>
        private void EnableProfileToPeakChkBox(ProfileTranslationMode profileTransFormat)
        {
            // The check boxes follow the mode alone, while each text box also needs its own
            // applicability flag. In ProfileOnly everything is disabled; in a peak mode with
            // IsMaxPeakCountApplicable false, the limit check box is enabled but its text box
            // stays disabled. Text box Enabled changes raise the EnabledChanged handlers, which
            // validate or clear icons.
            bool enableProfileToPeakGrpOption = false;

            if ((profileTransFormat == ProfileTranslationMode.OnlyPeak) ||
                (profileTransFormat == ProfileTranslationMode.ProfileAndPeak))
            {
                enableProfileToPeakGrpOption = true;
            }

            m_ChkBoxAbsThreshold.Enabled = enableProfileToPeakGrpOption;
            m_TxtAbsThreshold.Enabled = m_IsAbsThresholdApplicable ? enableProfileToPeakGrpOption : false;

            m_ChkBoxPctThreshold.Enabled = enableProfileToPeakGrpOption;
            m_TxtPctThreshold.Enabled = m_IsPctThresholdApplicable ? enableProfileToPeakGrpOption : false;

            m_ChkBoxLimitPeakCount.Enabled = enableProfileToPeakGrpOption;
            m_TxtMaxPkCount.Enabled = m_LimitPeakCount ? enableProfileToPeakGrpOption : false;
        }


        private void RemoveErrorIcons()
        {
            // Clears icons on the four validated text boxes only; m_ErrMesg is left as it is.
            m_errProvider.SetError(m_TxtLocation, string.Empty);
            m_errProvider.SetError(m_TxtAbsThreshold, string.Empty);
            m_errProvider.SetError(m_TxtPctThreshold, string.Empty);
            m_errProvider.SetError(m_TxtMaxPkCount, string.Empty);
       }

        /// <summary>
        /// Public check before translation. Returns at the first failure, leaving that message in
        /// m_ErrMesg but setting no icon. The path is checked only for the different-location
        /// choice. WIFF then checks peak count, percentage and absolute threshold, each only when
        /// ticked and only in a peak mode; MZXML and IONTRAP defer to the embedded panel, and
        /// CHEMSTATION gets the path check alone.
        /// </summary>
        public bool ValidateParameters()
        {
            if (IsAbsolutePath)
            {
                if (!ValidateDestinationPath())
                {
                    return false;
                }
            }

            if (FileType == TranslationFileTypes.WIFF)
            {

                if ((m_ProfileTranslationMode == ProfileTranslationMode.ProfileAndPeak) ||
                    (m_ProfileTranslationMode == ProfileTranslationMode.OnlyPeak))
                {

                    if (IsMaxPeakCountApplicable)
                    {
                        if (!ValidateMaxPeakCountWiffTransParam())
                        {
                            return false;
                        }
                    }

                    if (IsPercentageThresholdApplicable)
                    {
                        if (!ValidatePerthresholdWiffTransParam())
                        {
                            return false;
                        } 
                    }

                    if (IsAbsoluteThresholdApplicable)
                    {
                        if (!ValidateAbsthresholdWiffTransParam())
                        {
                            return false;
                        }
                    }

                }
            }
            else if ((FileType == TranslationFileTypes.MZXML) || (FileType == TranslationFileTypes.IONTRAP))
            {
                if (!mzXmlOptionsControl.ValidateParameters())
                {
                    return false;
                }

            }

            return true;
        }

        /// <summary>
        /// Restores the parameters to the default values
        /// </summary>
        public void RestoreDefaultWiffTransParams()
        {
            // Stale icons go first, so the reset starts from a clean error display before the
            // setters and handlers below set any new ones.
            RemoveErrorIcons();

            // Destination Destination Path grp
            IsAbsolutePath = false;
            IsAbsoluteThresholdApplicable = true;
            IsMaxPeakCountApplicable = false;
            IsPercentageThresholdApplicable = true;
            Overwrite = false;
            // The default destination comes from CoreUtilities.GetCustomerHomePath and is shown in
            // the path box below, but it is validated only when the different-location option is
            // chosen.
            DestinationPath = CoreUtilities.GetCustomerHomePath();
            // Scheme 1 ticks the compression check box. The three numbers are stored in the fields
            // first and then mirrored into their text boxes in invariant culture, so 0.01 shows as
            // "0.01".
            CompressDataFiles = 1;
            AbsoluteThreshold = 200.0;
            MaxPeakCount = 100;
            PercentageThreshold = 0.01;
            // The field is set before the button is checked, so the mode ends as ProfileAndPeak
            // whether or not the check state changes and runs OnProfileTranslationModeChanged.
            m_ProfileTranslationMode = ProfileTranslationMode.ProfileAndPeak;

            m_OptionProfileAndPeak.Checked = true;
            m_TxtPctThreshold.Text = (Convert.ToString(PercentageThreshold, CultureInfo.InvariantCulture));
            m_TxtMaxPkCount.Text = (Convert.ToString(MaxPeakCount, CultureInfo.InvariantCulture));
            m_TxtAbsThreshold.Text = (Convert.ToString(AbsoluteThreshold, CultureInfo.InvariantCulture));
            m_TxtLocation.Text = DestinationPath;

            // Resets the embedded panel too, then raises TransParamsChangeEvent once more, in
            // addition to any events the handlers above already raised.
            mzXmlOptionsControl.InitializeProperties();
            EventHelper.FireEventSynchronously(TransParamsChangeEvent, new object[] { this, EventArgs.Empty });
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Child controls created and laid out by InitializeComponent; the constructor replaces
        /// most of their captions with localized strings.
        /// </summary>
        private System.Windows.Forms.GroupBox m_GrpDataFileCreation;
        private System.Windows.Forms.GroupBox m_GrpOverwriteFiles;
        private System.Windows.Forms.RadioButton m_OptionSameLocation;
        private System.Windows.Forms.RadioButton m_OptionDifferentLocation;
        private System.Windows.Forms.RadioButton m_OptionAlwaysOverwrite;
        private System.Windows.Forms.RadioButton m_OptionAskToOverwrite;
        private System.Windows.Forms.TextBox m_TxtLocation;
        private System.Windows.Forms.Button m_ButtonBrowse;
        private System.Windows.Forms.FolderBrowserDialog m_FolderBrowserDialog;
        private System.Windows.Forms.CheckBox m_ChkBoxCompress;
        private System.Windows.Forms.TextBox m_TxtMaxPkCount;
        private System.Windows.Forms.GroupBox m_GrpBoxTranslateDataFormat;
        private System.Windows.Forms.TextBox m_TxtPctThreshold;
        private System.Windows.Forms.TextBox m_TxtAbsThreshold;
        private System.Windows.Forms.CheckBox m_ChkBoxAbsThreshold;
        private System.Windows.Forms.CheckBox m_ChkBoxPctThreshold;
        private System.Windows.Forms.CheckBox m_ChkBoxLimitPeakCount;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton m_OptionProfileAndPeak;
        private System.Windows.Forms.RadioButton m_OptionPeakOnly;
        private System.Windows.Forms.RadioButton m_OptionProfileOnly;
        private System.Windows.Forms.GroupBox m_GrpProfileToPeak;

        #endregion
    }//end of WiffUserOptionsControl
}//end of Agilent.MassSpectrometry.DataAnalysis namespace
