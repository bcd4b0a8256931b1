/*
 * Holds integer type identifiers for a data file's data directory, mostly as _DD and _SP pairs per
 * device, plus standalone _IMO identifiers. The class carries only constants, and the private
 * constructor keeps it from being instantiated, so callers read values as IMOTypeIDs.NAME.
 */
using System;

namespace Agilent.MassSpectrometry.Acquisition
{
#pragma warning disable 1591      // Disable missing XML comment

    /// <summary>
    /// IMO Type Identifiers for the Data File's Data Directory
    /// </summary>
    internal class IMOTypeIDs
    {
        public const int INSTR_IMO = 25;
        public const int LC1100_CLUSTER_DD = 407;
        public const int LC1100_ALS_DD = 403;
        public const int LC1100_ALS_SP = 151;
        /// <summary>
        /// The THERMOALS pair reuses the ALS values 403 and 151, so mapping a number back to a name
        /// cannot tell these devices apart.
        /// </summary>
        public const int LC1100_THERMOALS_DD = 403;
        public const int LC1100_THERMOALS_SP = 151;
        public const int LC1100_WPS_DD = 413;
        public const int LC1100_WPS_SP = 159;
        /// <summary>
        /// WPS_DD and WPS_SP duplicate the LC1100_WPS values, 413 and 159, so either name gives the
        /// same identifier.
        /// </summary>
        public const int WPS_DD = 413;
        public const int WPS_SP = 159;
        public const int LC1100_MICROWPS_DD = 435;
        public const int LC1100_MICROWPS_SP = 184;
        /// <summary>
        /// The MICRO_WPS aliases repeat 435 and 184, as do the later MICRO_PUMP and NANO_PUMP
        /// aliases for their LC1100 pairs.
        /// </summary>
        public const int MICRO_WPS_DD = 435;
        public const int MICRO_WPS_SP = 184;
        public const int LC1100_ISOPUMP_DD = 404;
        public const int LC1100_ISOPUMP_SP = 152;
        public const int LC1100_BINARYPUMP_DD = 406;
        public const int LC1100_BINARYPUMP_SP = 154;
        public const int LC1100_QUARTPUMP_DD = 405;
        public const int LC1100_QUARTPUMP_SP = 153;
        public const int LC1100_MICROPUMP_DD = 428;
        public const int LC1100_MICROPUMP_SP = 177;
        public const int MICRO_PUMP_DD = 428;
        public const int MICRO_PUMP_SP = 177;
        public const int LC1100_NANOPUMP_DD = 436;
        public const int LC1100_NANOPUMP_SP = 185;
        public const int NANO_PUMP_DD = 436;
        public const int NANO_PUMP_SP = 185;
        public const int LC1100_THERMOCOLUMN_DD = 408;
        public const int LC1100_THERMOCOLUMN_SP = 207;
        public const int LC1100_CHIPCUBE_DD = 447;   
        public const int LC1100_CHIPCUBE_SP = 196;   
        public const int LC1100_CANVALVE_DD = 448;   
        public const int LC1100_CANVALVE_SP = 197;
        public const int LC1100_COLUMN_DD = 421;
        /// <summary>
        /// COLUMN_SP is 0, while every other _SP constant here is positive.
        /// </summary>
        public const int LC1100_COLUMN_SP = 0;
        public const int LC1100_DAD_DD = 409;
        public const int LC1100_DAD_SP = 155;
        public const int LC1100_VWD_DD = 401;
        public const int LC1100_VWD_SP = 150;
        /// <summary>
        /// The THERMODAD and THERMOMWD pairs reuse the DAD values (409/155) and the MWD values
        /// (410/156).
        /// </summary>
        public const int LC1100_THERMODAD_DD = 409;
        public const int LC1100_THERMODAD_SP = 155;
        public const int LC1100_MWD_DD = 410;
        public const int LC1100_MWD_SP = 156;
        public const int LC1100_THERMOMWD_DD = 410;
        public const int LC1100_THERMOMWD_SP = 156;
        public const int LC1100_FLD_DD = 411;
        public const int LC1100_FLD_SP = 157;
        public const int TOF_DD = 427;
        public const int TOF_SP = 176;
        public const int QTOF_DD = 442;
        public const int QTOF_SP = 191;
        public const int QQQ_DD = 443;
        public const int QQQ_SP = 192;
        public const int CTC_PAL_DD    = 446;
        public const int CTC_PAL_SP    = 195;
        /// <summary>
        /// These _IMO identifiers stand alone with no _DD/_SP partner.
        /// </summary>
        public const int SAMPLECHROMDATA_IMO = 601 ;
        public const int SIGNALSET_IMO = 501;
        public const int INSTRUMENTCURVE_IMO = 503;
        public const int DIAGNOSTICS_IMO = 504;
        public const int SIGNAL3DUV_IMO = 509;
        public const int SIGNAL3DMS_IMO = 511;
        public const int ADC35900E_SP = 85;
        public const int ADC35900E_DD = 402;
        
        /// <summary>
        /// A private constructor means no instances can be created; only the static constants are
        /// used.
        /// </summary>
        private IMOTypeIDs()
        {
        }
    }
}
#pragma warning restore 1591
