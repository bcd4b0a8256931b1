/*
 * Holds the translation options for mzXML and ion trap input. Four checkboxes are mirrored into
 * 0/1 long flags, and five text boxes are parsed with the invariant culture into double fields.
 * The text properties and the Validating handlers share private Validate* helpers, each of which
 * returns a bool and, on failure, leaves its message in the shared m_ErrMesg for the caller to put
 * on the error provider straight away. After most edits the control raises TransParamsChangeEvent
 * so a host can re-read the values, and ValidateParameters gives a final pass/fail check over
 * every enabled option. The constructor wires the handlers and creates the error provider before
 * InitializeProperties, which relies on it, and ReorganizeUI adapts the layout to the file type.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.ComponentModel;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public partial class MzXmlAndIonTrapOptionsControl : UserControl
    {

        #region Private Variables
        /// <summary>
        /// Mirrors the merge checkbox: 1 when checked, 0 when not. While it is 0 the scale-factor
        /// box is disabled, and ValidateParameters does not check that box's text.
        /// </summary>
        private long m_MergeHigherLevel;
        /// <summary>
        /// Set only from its checkbox handler or its setter; a setter value other than 0 or 1 is
        /// stored as given and leaves the checkbox unchanged.
        /// </summary>
        private long m_TranslateProfile;
        /// <summary>
        /// Unlike the profile and non-MS flags, this one also decides whether the filter group is
        /// enabled and whether ValidateParameters checks the two thresholds.
        /// </summary>
        private long m_TranslatePeak;
        private long m_TranslateNonMs;
        /// <summary>
        /// Parsed values, updated only when their text passes validation, so an invalid entry
        /// leaves the last good number in place; InitializeProperties resets them to 200, 0.01, 0,
        /// 100 and 1.
        /// </summary>
        private double m_AbsolutePeakHeightThreshold;
        private double m_RelativePeakHeightThreshold;
        private double m_LowRT;
        private double m_HighRT;
        private double m_MergeScaleFactor;
        private TranslationFileTypes m_FileType = TranslationFileTypes.UNKNOWN;
        /// <summary>
        /// Created in the constructor after the handlers are attached but before
        /// InitializeProperties, whose RemoveErrorIcons call needs it.
        /// </summary>
        private CoreUIErrorProvider m_errProvider;
        /// <summary>
        /// Scratch text written by whichever Validate* helper fails last; callers read it right
        /// after the failing call, so any validation run in between would replace it.
        /// </summary>
        private string m_ErrMesg = string.Empty;
        #endregion

        #region Events
        
        /// <summary>
        /// User Defined Delegate Type
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public delegate void DelegateTransParamsChangeEvent(Object sender, EventArgs args);
        /// <summary>
        /// Event to broadcast parameters change
        /// </summary>
        public event DelegateTransParamsChangeEvent TransParamsChangeEvent;
        
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets/Sets the Merge Scale Factor 
        /// </summary>
        [Browsable(false)]
        public string MergeScaleFactor
        {
            // Returns the text as typed, which may be invalid; the parsed m_MergeScaleFactor
            // changes only after a successful validation.
            get
            {
                return m_txtMergeScaleFactor.Text;
            }
            // Unlike the Validating handler, this setter raises no TransParamsChangeEvent.
            set
            {
                m_txtMergeScaleFactor.Text = value;
                // While merging is off the box is disabled, so the text is stored but not parsed
                // and m_MergeScaleFactor keeps its previous value.
                if ( ! m_txtMergeScaleFactor.Enabled )
                    return;
                // ValidateMergeScaleParam reads the box text, which now equals value, and on
                // success also clears the box's error icon.
                if (ValidateMergeScaleParam())
                {
                    m_MergeScaleFactor = Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                }
                else
                {
                    m_errProvider.SetError(this.m_txtMergeScaleFactor, m_ErrMesg);
                }
            }
        }
        /// <summary>
        /// Gets/Sets the Low Retention Time Parameter
        /// </summary>
        [Browsable(false)]
        public string LowRT
        {
            get
            {
                return m_TxtLowRT.Text;
            }
            set
            {
                m_TxtLowRT.Text = value;
                // The RT handler ignores its sender and arguments, so nulls are passed. It checks
                // both RT boxes together, because the ordering rule needs both values, and then
                // raises TransParamsChangeEvent.
                OnTxtRTValidating(null, null);
            }
        }
        /// <summary>
        /// Gets/Sets the High Retention Time Parameter
        /// </summary>
        [Browsable(false)]
        public string HighRT
        {
            get
            {
                return m_TxtHighRT.Text;
            }
            set
            {
                m_TxtHighRT.Text = value;
                // Same path as LowRT: both boxes are revalidated, so setting HighRT to 5 while
                // LowRT still holds 10 shows the ordering error on both boxes until LowRT is set
                // lower.
                OnTxtRTValidating(null, null);
            }
        }

        /// <summary>
        /// Gets/Sets the Current Threshold value
        /// </summary>
        [Browsable(false)]
        public string CurrentAbsoluteThreshold
        {
            get
            {
                return m_TxtAbsThreshold.Text;
            }
            set
            {
                m_TxtAbsThreshold.Text = value;
                // Zero is accepted; negatives and non-numeric text are not. This setter does not
                // look at whether the box is enabled, so it parses even while peak translation is
                // off.
                if (ValidateAbsThresholdParam())
                {
                    m_AbsolutePeakHeightThreshold = Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                }
                else
                {
                    m_errProvider.SetError(this.m_TxtAbsThreshold, m_ErrMesg);
                }
            }
        }


        /// <summary>
        /// Gets/Sets the relative threshold value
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
                m_TxtPctThreshold.Text = value;
                // Accepts values from 0 up to but not including 100: "99.9" passes, while "100"
                // fails with err_PctNumberInvalid.
                if (ValidatePerThresholdParam())
                {
                    m_RelativePeakHeightThreshold = Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                }
                else
                {
                    m_errProvider.SetError(this.m_TxtPctThreshold, m_ErrMesg);
                }
            }
        }

        /// <summary>
        /// Allow Peak Data 
        /// 0  => No
        /// 1  => Yes
        /// </summary>
        [Browsable(false)]
        public long TranslatePeak
        {
            get
            {
                return m_TranslatePeak;
            }
            set
            {
                // The raw value is stored first, but the handler call below recomputes it from the
                // checkbox, so only 0 or 1 remains: with the box checked, a value of 5 leaves the
                // box checked and ends up as 1.
                m_TranslatePeak = value;
                // Detached so that changing Checked here does not run the handler, which is then
                // run exactly once by hand. Each call removes one subscription and adds one back,
                // so repeated calls do not stack subscriptions.
                this.m_ChkBoxAllowPeak.CheckedChanged -= new System.EventHandler(this.m_ChkBoxAllowPeak_CheckedChanged);
                if (m_TranslatePeak == 0)
                {
                    this.m_ChkBoxAllowPeak.Checked = false;
                }
                else if (m_TranslatePeak == 1)
                {
                    this.m_ChkBoxAllowPeak.Checked = true;
                }
                // Called directly so that the filter group's enabled state, the threshold
                // revalidation and the change event follow the value even when Checked did not
                // change.
                this.m_ChkBoxAllowPeak_CheckedChanged(null, null);
                this.m_ChkBoxAllowPeak.CheckedChanged += new System.EventHandler(this.m_ChkBoxAllowPeak_CheckedChanged);
            }
        }

        /// <summary>
        /// Allow Profile data
        /// 0    =>  No
        /// 1    =>  Yes
        /// </summary>
        [Browsable(false)]
        public long TranslateProfile
        {
            get
            {
                return m_TranslateProfile;
            }
            set
            {
                // Unlike TranslatePeak, no handler is run here, so a value other than 0 or 1 stays
                // in the field while the checkbox keeps its old state.
                m_TranslateProfile = value;
                // Detached around the change so the handler does not fire; the setter has already
                // written the flag.
                this.m_ChkBoxAllowProfile.CheckedChanged -= new System.EventHandler(this.m_ChkBoxAllowProfile_CheckedChanged);
                if (m_TranslateProfile == 0)
                {
                    this.m_ChkBoxAllowProfile.Checked = false;
                }
                else if (m_TranslateProfile == 1)
                {
                    this.m_ChkBoxAllowProfile.Checked = true;
                }
                this.m_ChkBoxAllowProfile.CheckedChanged += new System.EventHandler(this.m_ChkBoxAllowProfile_CheckedChanged);
            }
        }

        /// <summary>
        /// Allow Non-Ms data
        /// 0    =>  No
        /// 1    =>  Yes
        /// </summary>
        [Browsable(false)]
        public long TranslateNonMs
        {
            get
            {
                return m_TranslateNonMs;
            }
            set
            {
                // Same pattern as TranslateProfile; no change event is raised from this setter.
                m_TranslateNonMs = value;
                this.m_chkBoxTranslateNonMs.CheckedChanged -= new System.EventHandler(this.m_ChkBoxTranslateNonMs_CheckedChanged);
                if (m_TranslateNonMs == 0)
                {
                    this.m_chkBoxTranslateNonMs.Checked = false;
                }
                else if (m_TranslateNonMs == 1)
                {
                    this.m_chkBoxTranslateNonMs.Checked = true;
                }
                this.m_chkBoxTranslateNonMs.CheckedChanged += new System.EventHandler(this.m_ChkBoxTranslateNonMs_CheckedChanged);
            }
        }

        /// <summary>
        /// Allow Merging Higher than 2 levels
        /// 0    =>  No
        /// 1    =>  Yes  
        /// </summary>
        [Browsable(false)]
        public long MergeHigherLevel
        {
            get
            {
                return m_MergeHigherLevel;
            }
            set
            {
                m_MergeHigherLevel = value;    
                this.m_ChkBoxMergeHigherLevel.CheckedChanged -= new System.EventHandler(this.m_ChkBoxMergeHigherLevel_CheckedChanged);
                // Keeps the scale-factor box's enabled state in step with the flag. Unlike the
                // checkbox handler, it neither revalidates the scale factor nor raises the change
                // event.
                if (m_MergeHigherLevel == 0)
                {
                    this.m_ChkBoxMergeHigherLevel.Checked = false;
                    this.m_txtMergeScaleFactor.Enabled = false;
                }
                else if (m_MergeHigherLevel == 1)
                {
                    this.m_ChkBoxMergeHigherLevel.Checked = true;
                    this.m_txtMergeScaleFactor.Enabled = true;
                }
                this.m_ChkBoxMergeHigherLevel.CheckedChanged += new System.EventHandler(this.m_ChkBoxMergeHigherLevel_CheckedChanged);
            }
        }

        [Browsable(false)]
        public TranslationFileTypes FileType
        {
            get
            { 
                return m_FileType; 
            }
            set 
            {
                // Only stored here; ReorganizeUI takes the file type as its own argument.
                m_FileType = value;
            }
        }
        #endregion

        #region Constructor

        public MzXmlAndIonTrapOptionsControl()
        {
            // Must run first, because it creates every control that the following lines relabel.
            this.InitializeComponent();
            
            // Replaces the resource texts applied by InitializeComponent with strings looked up by
            // key through BaseUtilities.
            this.m_GrpBoxConversionParams.Text = BaseUtilities.GetResourceString("ConversionParams", true);
            this.m_GrpBoxFilterParams.Text = BaseUtilities.GetResourceString("FilterParams", true);
            this.m_ChkBoxAllowPeak.Text = BaseUtilities.GetResourceString("AllowPeak", true);
            this.m_ChkBoxAllowProfile.Text = BaseUtilities.GetResourceString("AllowProfile", true);
            this.label6.Text = BaseUtilities.GetResourceString("AbsoluteHeightThreshold", true);
            this.label7.Text = BaseUtilities.GetResourceString("RelativeHeightThreshold", true);
            this.lblRTLimits.Text = BaseUtilities.GetResourceString("RTLimits", true);
            this.m_ChkBoxMergeHigherLevel.Text = BaseUtilities.GetResourceString("MergeHigherLevel", true);
            this.lblMins.Text = BaseUtilities.GetResourceString("Mins", true);
            this.lblCounts.Text = BaseUtilities.GetResourceString("lbl_Counts", true);
            this.lblBasePeak.Text = BaseUtilities.GetResourceString("lbl_BasePeakPCT", true);       
            this.lblScaleFactor.Text = BaseUtilities.GetResourceString("ScaleFactor", true);
            this.m_chkBoxTranslateNonMs.Text = BaseUtilities.GetResourceString("TranslateNonMs", true);

            // Only the KeyPress and Validating handlers are attached here. They use m_errProvider,
            // which exists once the constructor finishes and before any user input can arrive.
            EnableEventHandlers();
            m_errProvider = new CoreUIErrorProvider(this);
            m_errProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            m_errProvider.Icon = Translator.Resources.Resource.erroricon;
            // Runs last because it sets the text boxes to their defaults and clears icons through
            // m_errProvider.
            InitializeProperties();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Layout offsets are relative, so every call moves or shrinks the controls again; file
        /// types other than these two leave the layout untouched.
        /// </summary>
        public void ReorganizeUI(TranslationFileTypes fileType)
        {
            if (fileType == TranslationFileTypes.IONTRAP)
            {
                // For ion trap, the non-MS checkbox takes the profile checkbox's slot, and the
                // other controls of the group shift down 22 pixels to make room.
                this.m_chkBoxTranslateNonMs.Top = this.m_ChkBoxAllowProfile.Top;
                int shiftVer = 22;
                this.m_ChkBoxAllowProfile.Top += shiftVer;
                this.m_ChkBoxAllowPeak.Top += shiftVer;
                this.m_ChkBoxMergeHigherLevel.Top += shiftVer;
                this.lblRTLimits.Top += shiftVer;
                this.lblScaleFactor.Top += shiftVer;
                this.m_GrpBoxFilterParams.Top += shiftVer;
                this.m_txtMergeScaleFactor.Top += shiftVer;
                this.m_TxtLowRT.Top += shiftVer;
                this.m_TxtHighRT.Top += shiftVer;
                this.lblTo.Top += shiftVer;
                this.lblMins.Top += shiftVer;
            }
            else if (fileType == TranslationFileTypes.MZXML)
            {
                // For mzXML, the non-MS option is hidden, and both the group and the whole control
                // shrink by the same 22 pixels.
                this.m_GrpBoxConversionParams.Height -= 22;
                this.Height -= 22;
                this.m_chkBoxTranslateNonMs.Visible = false;
            }
        }

        /// <summary>
        /// Sets UI control and internal variables to reaonable defaults
        /// </summary>
        public void InitializeProperties()
        {
            // The profile, peak and merge flags are assigned directly; the non-MS flag is not
            // assigned here.
            m_MergeHigherLevel = 1;
            m_TranslateProfile = 1;
            m_TranslatePeak = 1;
            m_AbsolutePeakHeightThreshold = 200d;
            m_RelativePeakHeightThreshold = 0.01d;
            m_LowRT = 0d;
            m_HighRT = 100d;
            m_MergeScaleFactor = 1d;

            // Setting Checked raises CheckedChanged only for handlers already subscribed; the
            // flags above are assigned directly, so they hold the defaults either way.
            m_ChkBoxMergeHigherLevel.Checked = true;
            m_ChkBoxAllowProfile.Checked = true;
            m_ChkBoxAllowPeak.Checked = true;
            m_chkBoxTranslateNonMs.Checked = true;

            // Invariant formatting matches the invariant parsing used by the validators, giving
            // "0.01", "100", "200", "0" and "1" on any locale.
            m_TxtPctThreshold.Text = Convert.ToString(m_RelativePeakHeightThreshold, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
            m_TxtHighRT.Text = Convert.ToString(m_HighRT, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
            m_TxtAbsThreshold.Text = Convert.ToString(m_AbsolutePeakHeightThreshold, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
            m_TxtLowRT.Text = Convert.ToString(m_LowRT, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
            m_txtMergeScaleFactor.Text = Convert.ToString(m_MergeScaleFactor, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
            // Clears the icons of the two threshold boxes and the two RT boxes; the scale-factor
            // box's icon is left as it is.
            RemoveErrorIcons();
            // Copied to a local before firing, so the subscriber list is read once.
            DelegateTransParamsChangeEvent paramChangeEvent = this.TransParamsChangeEvent;
            EventHelper.FireEventSynchronously(paramChangeEvent, new object[] { this, EventArgs.Empty });
        }

        /// <summary>
        /// Enables the Event handlers for the UI Controls
        /// </summary>
        private void EnableEventHandlers()
        {
            // A key press in these four boxes clears their icon as soon as the user types; the
            // scale-factor box gets only a Validating handler.
            m_TxtAbsThreshold.KeyPress += new KeyPressEventHandler(this.OnTxtBoxKeyPress);
            m_TxtPctThreshold.KeyPress += new KeyPressEventHandler(this.OnTxtBoxKeyPress);
            m_TxtLowRT.KeyPress += new KeyPressEventHandler(this.OnTxtBoxKeyPress);
            m_TxtHighRT.KeyPress += new KeyPressEventHandler(this.OnTxtBoxKeyPress);

            // None of the Validating handlers sets Cancel, so focus can always leave a box holding
            // bad text; errors show only as icons.
            m_TxtAbsThreshold.Validating += new System.ComponentModel.CancelEventHandler(this.OnTxtAbsThresholdValidating);
            m_TxtPctThreshold.Validating += new System.ComponentModel.CancelEventHandler(this.OnTxtPctThresholdValidating);
            m_TxtLowRT.Validating += new System.ComponentModel.CancelEventHandler(this.OnTxtRTValidating);
            m_TxtHighRT.Validating += new System.ComponentModel.CancelEventHandler(this.OnTxtRTValidating);
            this.m_txtMergeScaleFactor.Validating += new System.ComponentModel.CancelEventHandler(this.m_txtMergeScaleFactor_Validating);
        }

        private void RemoveErrorIcons()
        {
            m_errProvider.SetError(m_TxtLowRT, string.Empty);
            m_errProvider.SetError(m_TxtAbsThreshold, string.Empty);
            m_errProvider.SetError(m_TxtPctThreshold, string.Empty);
            m_errProvider.SetError(m_TxtHighRT, string.Empty);
        }
        /// <summary>
        /// Gives a pass/fail answer without touching error icons, though a failing check leaves its
        /// message in m_ErrMesg. Checks run in order and stop at the first failure.
        /// </summary>
        public bool ValidateParameters()
        {
            // The thresholds count only while peak translation is on.
            if (m_TranslatePeak == 1)
            {
                if (!ValidateAbsThresholdParam())
                {
                    return false;
                }
                if (!ValidatePerThresholdParam())
                {
                    return false;
                }
            }
            if (!ValidateLowRTParam())
            {
                return false;
            }
            else if (!ValidateHighRTParam())
            {
                return false;
            }
            else if (Convert.ToDouble(m_TxtHighRT.Text, System.Globalization.CultureInfo.InvariantCulture.NumberFormat) <= Convert.ToDouble(m_TxtLowRT.Text, System.Globalization.CultureInfo.InvariantCulture.NumberFormat))
            {
                // Reached only when both RT texts have parsed, so the comparison is on valid
                // numbers; equal limits fail as well, for example 10 to 10.
                m_ErrMesg = string.Format(System.Globalization.CultureInfo.CurrentUICulture, BaseUtilities.GetResourceString("err_LowRTLessThanHigh", true), m_TxtHighRT.Text);
                return false;
            }
            
            // The scale factor is checked only while merging is on, matching the box being
            // disabled otherwise.
            if(m_MergeHigherLevel == 1)
            {
                if(!ValidateMergeScaleParam())
                return false;
            }

            return true;
        }
        #endregion

        #region Private Methods and Event Handlers
        private bool ValidateAbsThresholdParam()
        {
            double pctThreshold;
            try
            {
                pctThreshold = Convert.ToDouble(m_TxtAbsThreshold.Text, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                if (pctThreshold < 0)
                {
                    m_ErrMesg = string.Format(System.Globalization.CultureInfo.CurrentUICulture, BaseUtilities.GetResourceString("err_InvalidNumber", true), m_TxtAbsThreshold.Text);
                    return false;
                }
            }
            catch (Exception)
            {
                if(m_TxtAbsThreshold.Text.Equals(string.Empty))
                {
                    m_ErrMesg = BaseUtilities.GetResourceString("err_EmptyNumber", true);
                    return false;
                }
                m_ErrMesg = string.Format(System.Globalization.CultureInfo.CurrentUICulture, BaseUtilities.GetResourceString("err_InvalidNumber", true), m_TxtAbsThreshold.Text);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The valid range is 0 inclusive to 100 exclusive; empty text gets err_EmptyPctNumber, and
        /// out-of-range or non-numeric text gets err_PctNumberInvalid.
        /// </summary>
        private bool ValidatePerThresholdParam()
        {
            double pctThreshold;
            try
            {
                pctThreshold = Convert.ToDouble(m_TxtPctThreshold.Text, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                if (pctThreshold < 0 || pctThreshold >= 100)
                {
                    m_ErrMesg = string.Format(System.Globalization.CultureInfo.CurrentUICulture, BaseUtilities.GetResourceString("err_PctNumberInvalid", true), m_TxtPctThreshold.Text);
                    return false;
                }
            }
            catch (Exception)
            {
                if (m_TxtPctThreshold.Text.Equals(string.Empty))
                {
                    m_ErrMesg = BaseUtilities.GetResourceString("err_EmptyPctNumber", true);
                    return false;
                }
                m_ErrMesg = string.Format(System.Globalization.CultureInfo.CurrentUICulture, BaseUtilities.GetResourceString("err_PctNumberInvalid", true), m_TxtPctThreshold.Text);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Rejects negatives only; the ordering against the high limit is checked by the callers,
        /// not here.
        /// </summary>
        private bool ValidateLowRTParam()
        {
            double lowRT;
            try
            {
                lowRT = Convert.ToDouble(m_TxtLowRT.Text, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                if (lowRT < 0)
                {
                    m_ErrMesg = string.Format(System.Globalization.CultureInfo.CurrentUICulture, BaseUtilities.GetResourceString("err_RTGreaterThanZero", true), m_TxtLowRT.Text);
                    return false;
                }
            }
            catch (Exception)
            {
                if (m_TxtLowRT.Text.Equals(string.Empty))
                {
                    // The empty case reuses the err_EmptyPctNumber key, as do the high RT and
                    // scale-factor checks.
                    m_ErrMesg = BaseUtilities.GetResourceString("err_EmptyPctNumber", true);
                    return false;
                }
                m_ErrMesg = string.Format(System.Globalization.CultureInfo.CurrentUICulture, BaseUtilities.GetResourceString("err_InvalidNumber", true), m_TxtLowRT.Text);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Zero passes and negatives fail. On success it clears the box's error icon itself, a step
        /// the other checks do not take.
        /// </summary>
        private bool ValidateMergeScaleParam()
        {
            double lowRT;
            try
            {
                lowRT = Convert.ToDouble(m_txtMergeScaleFactor.Text, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                if (lowRT < 0)
                {
                    // The message shows the parsed number formatted with the current culture
                    // rather than the typed text, so "-2.50" is reported as -2.5 in cultures that
                    // use a decimal point.
                    m_ErrMesg = string.Format(System.Globalization.CultureInfo.CurrentUICulture, BaseUtilities.GetResourceString("err_RTGreaterThanZero", true), lowRT.ToString());
                    return false;
                }
                m_errProvider.SetError(this.m_txtMergeScaleFactor, string.Empty);
            }
            catch (Exception)
            {
                if (m_txtMergeScaleFactor.Text.Equals(string.Empty))
                {
                    m_ErrMesg = BaseUtilities.GetResourceString("err_EmptyPctNumber", true);
                    return false;
                }
                m_ErrMesg = string.Format(System.Globalization.CultureInfo.CurrentUICulture, BaseUtilities.GetResourceString("err_InvalidNumber", true), m_txtMergeScaleFactor.Text);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Mirror of the low-limit check for the high RT box: negatives, empty text and non-numeric
        /// text fail.
        /// </summary>
        private bool ValidateHighRTParam()
        {
            double highRT;
            try
            {
                highRT = Convert.ToDouble(m_TxtHighRT.Text, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                if (highRT < 0)
                {
                    m_ErrMesg = string.Format(System.Globalization.CultureInfo.CurrentUICulture, BaseUtilities.GetResourceString("err_RTGreaterThanZero", true), m_TxtHighRT.Text);
                    return false;
                }
            }
            catch (Exception)
            {
                if (m_TxtHighRT.Text.Equals(string.Empty))
                {
                    m_ErrMesg = BaseUtilities.GetResourceString("err_EmptyPctNumber", true);
                    return false;
                }
                m_ErrMesg = string.Format(System.Globalization.CultureInfo.CurrentUICulture, BaseUtilities.GetResourceString("err_InvalidNumber", true), m_TxtHighRT.Text);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Keeps the flag and the box's enabled state in step, then revalidates the box. When the
        /// box is disabled, that revalidation only clears its icon and returns, so a bad value in
        /// the disabled box stops being flagged.
        /// </summary>
        private void m_ChkBoxMergeHigherLevel_CheckedChanged(object sender, EventArgs e)
        {
            if (m_ChkBoxMergeHigherLevel.Checked == true)
            {
                m_MergeHigherLevel = 1;
                this.m_txtMergeScaleFactor.Enabled = true;
            }
            else
            {
                m_MergeHigherLevel = 0;
                this.m_txtMergeScaleFactor.Enabled = false;
            }
            // The text box is passed as sender because the handler reads Enabled from it and would
            // fail on null. When the box is enabled, the handler raises the change event itself,
            // so the event is raised twice.
            this.m_txtMergeScaleFactor_Validating(this.m_txtMergeScaleFactor, null);
            DelegateTransParamsChangeEvent paramChangeEvent = this.TransParamsChangeEvent;
            EventHelper.FireEventSynchronously(paramChangeEvent, new object[] { this, EventArgs.Empty });
        }

        /// <summary>
        /// Event handler for Retention Time Validation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTxtRTValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Both icons are cleared first so that a corrected value loses its mark; the early
            // return leaves them cleared while the filter group is disabled.
            m_errProvider.SetError(m_TxtHighRT, string.Empty);
            m_errProvider.SetError(m_TxtLowRT, string.Empty);
            if ( ! this.m_GrpBoxFilterParams.Enabled )
                return;
            // Each limit is stored only if it parses; a limit that fails keeps its previous
            // number.
            if (ValidateHighRTParam())
            {
                m_HighRT = Convert.ToDouble(m_TxtHighRT.Text, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
            }
            else
            {
                m_errProvider.SetError(this.m_TxtHighRT, m_ErrMesg);
            }
            if (ValidateLowRTParam())
            {
                m_LowRT = Convert.ToDouble(m_TxtLowRT.Text, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
            }
            else
            {
                m_errProvider.SetError(this.m_TxtLowRT, m_ErrMesg);
            }

            // Compares the stored numbers, which can be stale after a failed parse. With 0 and 100
            // stored and high typed as "abc", 100 <= 0 is false, so no ordering error appears.
            // With low "50" and high "20", both boxes get the ordering message, which replaces any
            // single-field message.
            if (m_HighRT <= m_LowRT)
            {
                m_ErrMesg = string.Format(System.Globalization.CultureInfo.CurrentUICulture, BaseUtilities.GetResourceString("err_LowRTLessThanHigh", true), m_TxtHighRT.Text, m_HighRT);
                m_errProvider.SetError(this.m_TxtLowRT, m_ErrMesg);
                m_errProvider.SetError(this.m_TxtHighRT, m_ErrMesg);
            }

            DelegateTransParamsChangeEvent paramChangeEvent = this.TransParamsChangeEvent;
            EventHelper.FireEventSynchronously(paramChangeEvent, new object[] { this, EventArgs.Empty });
        }

        private void m_txtMergeScaleFactor_Validating(object sender, CancelEventArgs e)
        {
            // The scale-factor box is passed in as sender, and the cast result is used without a
            // null check.
            TextBox textBox = sender as TextBox;

            m_errProvider.SetError(this.m_txtMergeScaleFactor, string.Empty);
            if ( ! textBox.Enabled )
                return ;
            if (ValidateMergeScaleParam())
            {
                m_MergeScaleFactor = Convert.ToDouble(m_txtMergeScaleFactor.Text, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
            }
            else
            {
                m_errProvider.SetError(this.m_txtMergeScaleFactor, m_ErrMesg);
            }
            DelegateTransParamsChangeEvent paramChangeEvent = this.TransParamsChangeEvent;
            EventHelper.FireEventSynchronously(paramChangeEvent, new object[] { this, EventArgs.Empty });
        }

        /// <summary>
        /// Event handler for Threshold Percentage Validation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTxtPctThresholdValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The peak checkbox handler passes the threshold box as sender for the same reason as
            // in the scale-factor handler.
            TextBox textBox = sender as TextBox;
            
            m_errProvider.SetError(textBox, string.Empty);
            // Controls inside a disabled group report Enabled as false, so with peak translation
            // off the threshold is not parsed and its icon stays cleared.
            if ( ! textBox.Enabled )
                return ;
            if (ValidatePerThresholdParam())
            {
                m_RelativePeakHeightThreshold = Convert.ToDouble(textBox.Text, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
            }
            else
            {
                m_errProvider.SetError(textBox, m_ErrMesg);
            }

            DelegateTransParamsChangeEvent paramChangeEvent = this.TransParamsChangeEvent;
            EventHelper.FireEventSynchronously(paramChangeEvent, new object[] { this, EventArgs.Empty });
        }


        /// <summary>
        /// Event handler for Threshold Validation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTxtAbsThresholdValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Same flow as the percentage handler, with negatives rejected and no upper bound.
            TextBox textBox = sender as TextBox;
            m_errProvider.SetError(textBox, string.Empty);
            if ( ! textBox.Enabled )
                return ;
            if (ValidateAbsThresholdParam())
            {
                m_AbsolutePeakHeightThreshold = Convert.ToDouble(textBox.Text, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
            }
            else
            {
                m_errProvider.SetError(textBox, m_ErrMesg);
            }

            DelegateTransParamsChangeEvent paramChangeEvent = this.TransParamsChangeEvent;
            EventHelper.FireEventSynchronously(paramChangeEvent, new object[] { this, EventArgs.Empty });
        }

        /// <summary>
        /// Turning peak translation off disables the whole filter group, and the two threshold
        /// handlers then clear their icons and return early. Each threshold handler that gets past
        /// its Enabled check raises the change event, so one toggle can raise it up to three times.
        /// </summary>
        private void m_ChkBoxAllowPeak_CheckedChanged(object sender, EventArgs e)
        {
            if (m_ChkBoxAllowPeak.Checked == true)
            {
                this.m_GrpBoxFilterParams.Enabled = true;
                this.m_TranslatePeak = 1;
            }
            else
            {
                this.m_TranslatePeak = 0;
                this.m_GrpBoxFilterParams.Enabled = false;
            }
            this.OnTxtAbsThresholdValidating(this.m_TxtAbsThreshold, null);
            this.OnTxtPctThresholdValidating(this.m_TxtPctThreshold, null);
            DelegateTransParamsChangeEvent paramChangeEvent = this.TransParamsChangeEvent;
            EventHelper.FireEventSynchronously(paramChangeEvent, new object[] { this, EventArgs.Empty });
        }

        /// <summary>
        /// Only updates the flag; no change event is raised when the profile or non-MS box is
        /// toggled.
        /// </summary>
        private void m_ChkBoxAllowProfile_CheckedChanged(object sender, EventArgs e)
        {
            if (m_ChkBoxAllowProfile.Checked == true)
            {
                m_TranslateProfile = 1;
            }
            else
            {
                m_TranslateProfile = 0;
            }
        }

        private void m_ChkBoxTranslateNonMs_CheckedChanged(object sender, EventArgs e)
        {
            if (m_chkBoxTranslateNonMs.Checked == true)
            {
                m_TranslateNonMs = 1;
            }
            else
            {
                m_TranslateNonMs = 0;
            }
        }

        /// <summary>
        /// Attached to the threshold and RT boxes only; the icon comes back when the box is next
        /// validated.
        /// </summary>
        private void OnTxtBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            m_errProvider.SetError(textBox, string.Empty);
        }
        #endregion
    }

}
