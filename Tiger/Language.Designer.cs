//------------------------------------------------------------------------------
// Strongly typed accessor for Language.resx (in the form StronglyTypedResourceBuilder writes).
// The build embeds the resource as "Tiger.Language.resources" (see Tiger.csproj).
//------------------------------------------------------------------------------

namespace Tiger {
    using System;


    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Language {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Language() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Tiger.Language", typeof(Language).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A new version is available.
        /// </summary>
        public static string A_new_version_is_available {
            get {
                return ResourceManager.GetString("A_new_version_is_available", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Adobe Web Site.
        /// </summary>
        public static string Abobe_Web_Site {
            get {
                return ResourceManager.GetString("Abobe_Web_Site", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Alarm Latch.
        /// </summary>
        public static string Alarm_Latch {
            get {
                return ResourceManager.GetString("Alarm_Latch", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to All Files.
        /// </summary>
        public static string All_Files {
            get {
                return ResourceManager.GetString("All_Files", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Allow Factory Calibration.
        /// </summary>
        public static string Allow_Factory_Calibration {
            get {
                return ResourceManager.GetString("Allow_Factory_Calibration", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Allow Insert Delete.
        /// </summary>
        public static string Allow_Insert_Delete {
            get {
                return ResourceManager.GetString("Allow_Insert_Delete", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Average.
        /// </summary>
        public static string Average {
            get {
                return ResourceManager.GetString("Average", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Backlight.
        /// </summary>
        public static string Backlight {
            get {
                return ResourceManager.GetString("Backlight", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Browse.
        /// </summary>
        public static string Browse {
            get {
                return ResourceManager.GetString("Browse", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Button A.
        /// </summary>
        public static string Button_A {
            get {
                return ResourceManager.GetString("Button_A", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Button B.
        /// </summary>
        public static string Button_B {
            get {
                return ResourceManager.GetString("Button_B", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Download date.
        /// </summary>
        public static string CSV_Download_date {
            get {
                return ResourceManager.GetString("CSV_Download_date", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Instrument IRN.
        /// </summary>
        public static string CSV_Instrument_IRN {
            get {
                return ResourceManager.GetString("CSV_Instrument_IRN", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Interval.
        /// </summary>
        public static string CSV_Interval {
            get {
                return ResourceManager.GetString("CSV_Interval", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Lamp type.
        /// </summary>
        public static string CSV_Lamp_type {
            get {
                return ResourceManager.GetString("CSV_Lamp_type", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Lower Alarm.
        /// </summary>
        public static string CSV_Lower_Alarm {
            get {
                return ResourceManager.GetString("CSV_Lower_Alarm", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Session Number.
        /// </summary>
        public static string CSV_Session_Number {
            get {
                return ResourceManager.GetString("CSV_Session_Number", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Upper Alarm.
        /// </summary>
        public static string CSV_Upper_Alarm {
            get {
                return ResourceManager.GetString("CSV_Upper_Alarm", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Zone.
        /// </summary>
        public static string CSV_Zone {
            get {
                return ResourceManager.GetString("CSV_Zone", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Calibrated for.
        /// </summary>
        public static string Calibrated_for {
            get {
                return ResourceManager.GetString("Calibrated_for", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Calibration.
        /// </summary>
        public static string Calibration {
            get {
                return ResourceManager.GetString("Calibration", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Calibration Due.
        /// </summary>
        public static string CalibrationDue {
            get {
                return ResourceManager.GetString("CalibrationDue", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Clock.
        /// </summary>
        public static string Clock {
            get {
                return ResourceManager.GetString("Clock", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Code Upgrade.
        /// </summary>
        public static string Code_Upgrade {
            get {
                return ResourceManager.GetString("Code_Upgrade", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Comma Separated Files.
        /// </summary>
        public static string Comma_Separated_Files {
            get {
                return ResourceManager.GetString("Comma_Separated_Files", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Config.
        /// </summary>
        public static string Config {
            get {
                return ResourceManager.GetString("Config", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Configuration.
        /// </summary>
        public static string Configuration {
            get {
                return ResourceManager.GetString("Configuration", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Confirm Delete.
        /// </summary>
        public static string Confirm_Delete {
            get {
                return ResourceManager.GetString("Confirm_Delete", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Confirm delete from instrument.
        /// </summary>
        public static string Confirm_delete_from_instrument {
            get {
                return ResourceManager.GetString("Confirm_delete_from_instrument", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Confirm delete from snapshot.
        /// </summary>
        public static string Confirm_delete_from_snapshot {
            get {
                return ResourceManager.GetString("Confirm_delete_from_snapshot", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connect the instrument to the PC with the USB cable and switch it on. Then select Read to read the instrument, or select an instrument below to open it..
        /// </summary>
        public static string Connect_Instructions {
            get {
                return ResourceManager.GetString("Connect_Instructions", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Contact Technical Support.
        /// </summary>
        public static string Contact_Technical_Support {
            get {
                return ResourceManager.GetString("Contact_Technical_Support", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Copyright.
        /// </summary>
        public static string Copyright {
            get {
                return ResourceManager.GetString("Copyright", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Create default settings:.
        /// </summary>
        public static string Create_Default_Prompt1 {
            get {
                return ResourceManager.GetString("Create_Default_Prompt1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Put logo.bmp, config.iss, gastable.isg, AddGas.asg and status.txt in the Instruments\Default folder..
        /// </summary>
        public static string Create_Default_Prompt2 {
            get {
                return ResourceManager.GetString("Create_Default_Prompt2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Do you want to create a snapshot?.
        /// </summary>
        public static string Create_Snapshot_Question {
            get {
                return ResourceManager.GetString("Create_Snapshot_Question", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A snapshot keeps a copy of the instrument before it is changed..
        /// </summary>
        public static string Create_Snapshot_Reason {
            get {
                return ResourceManager.GetString("Create_Snapshot_Reason", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Current Calibration.
        /// </summary>
        public static string CurrentCalibration {
            get {
                return ResourceManager.GetString("CurrentCalibration", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DO NOT DISCONNECT THE INSTRUMENT.
        /// </summary>
        public static string DO_NOT_DISCONNECT_INSTRUMENT {
            get {
                return ResourceManager.GetString("DO_NOT_DISCONNECT_INSTRUMENT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Date - Time.
        /// </summary>
        public static string DataLog_Date_Col {
            get {
                return ResourceManager.GetString("DataLog_Date_Col", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Datalog.
        /// </summary>
        public static string Datalog {
            get {
                return ResourceManager.GetString("Datalog", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Datalog read done.
        /// </summary>
        public static string DatalogRead_Done {
            get {
                return ResourceManager.GetString("DatalogRead_Done", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Datalog read failed.
        /// </summary>
        public static string DatalogRead_Failed {
            get {
                return ResourceManager.GetString("DatalogRead_Failed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Datalog Sessions.
        /// </summary>
        public static string Datalog_Sessions {
            get {
                return ResourceManager.GetString("Datalog_Sessions", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Date.
        /// </summary>
        public static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Send the default settings to the instrument?.
        /// </summary>
        public static string Default_Confirm {
            get {
                return ResourceManager.GetString("Default_Confirm", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Confirm Default Settings.
        /// </summary>
        public static string Default_Confirm_Title {
            get {
                return ResourceManager.GetString("Default_Confirm_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Default settings not sent.
        /// </summary>
        public static string Default_not_sent {
            get {
                return ResourceManager.GetString("Default_not_sent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Default settings sent.
        /// </summary>
        public static string Default_sent {
            get {
                return ResourceManager.GetString("Default_sent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Delete.
        /// </summary>
        public static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Delete Session.
        /// </summary>
        public static string Delete_Session {
            get {
                return ResourceManager.GetString("Delete_Session", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Delete all Datalogs.
        /// </summary>
        public static string Delete_all_Datalogs {
            get {
                return ResourceManager.GetString("Delete_all_Datalogs", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Disconnect and reconnect the instrument.
        /// </summary>
        public static string Disconnect_and_reconnect {
            get {
                return ResourceManager.GetString("Disconnect_and_reconnect", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Do not disconnect the instrument while the firmware is being sent..
        /// </summary>
        public static string Disconnect_warning {
            get {
                return ResourceManager.GetString("Disconnect_warning", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Do you want to continue?.
        /// </summary>
        public static string Do_you_want_to_continue {
            get {
                return ResourceManager.GetString("Do_you_want_to_continue", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Do you want to proceed?.
        /// </summary>
        public static string Do_you_want_to_proceed {
            get {
                return ResourceManager.GetString("Do_you_want_to_proceed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export.
        /// </summary>
        public static string Export {
            get {
                return ResourceManager.GetString("Export", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Factory Calibration Date.
        /// </summary>
        public static string FactoryCalDate {
            get {
                return ResourceManager.GetString("FactoryCalDate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Factory calibration read done.
        /// </summary>
        public static string FactoryCalRead_Done {
            get {
                return ResourceManager.GetString("FactoryCalRead_Done", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Factory calibration read failed.
        /// </summary>
        public static string FactoryCalRead_Failed {
            get {
                return ResourceManager.GetString("FactoryCalRead_Failed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Factory Calibration.
        /// </summary>
        public static string Factory_Cal {
            get {
                return ResourceManager.GetString("Factory_Cal", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to delete.
        /// </summary>
        public static string Failed_Delete {
            get {
                return ResourceManager.GetString("Failed_Delete", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to send config to instrument.
        /// </summary>
        public static string Failed_to_send_config_to_instrument {
            get {
                return ResourceManager.GetString("Failed_to_send_config_to_instrument", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to send firmware to instrument.
        /// </summary>
        public static string Failed_to_send_firmware_to_instrument {
            get {
                return ResourceManager.GetString("Failed_to_send_firmware_to_instrument", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to send gas table to instrument.
        /// </summary>
        public static string Failed_to_send_gas_table_to_instrument {
            get {
                return ResourceManager.GetString("Failed_to_send_gas_table_to_instrument", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Favourite.
        /// </summary>
        public static string Favourite {
            get {
                return ResourceManager.GetString("Favourite", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Feature licence sent OK.
        /// </summary>
        public static string Feature_Licence_Sent_OK {
            get {
                return ResourceManager.GetString("Feature_Licence_Sent_OK", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Feature Name.
        /// </summary>
        public static string Feature_Name {
            get {
                return ResourceManager.GetString("Feature_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Features.
        /// </summary>
        public static string Features {
            get {
                return ResourceManager.GetString("Features", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Features read done.
        /// </summary>
        public static string FeaturesRead_Done {
            get {
                return ResourceManager.GetString("FeaturesRead_Done", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Features read failed.
        /// </summary>
        public static string FeaturesRead_Failed {
            get {
                return ResourceManager.GetString("FeaturesRead_Failed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to File not found.
        /// </summary>
        public static string File_not_found {
            get {
                return ResourceManager.GetString("File_not_found", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to File not found or corrupt.
        /// </summary>
        public static string File_not_found_or_corrupt {
            get {
                return ResourceManager.GetString("File_not_found_or_corrupt", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Final TWA Value.
        /// </summary>
        public static string FinalTWAValue {
            get {
                return ResourceManager.GetString("FinalTWAValue", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Final Reading.
        /// </summary>
        public static string Final_Reading {
            get {
                return ResourceManager.GetString("Final_Reading", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Final STEL value.
        /// </summary>
        public static string Final_STEL_value {
            get {
                return ResourceManager.GetString("Final_STEL_value", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Firmware.
        /// </summary>
        public static string Firmware {
            get {
                return ResourceManager.GetString("Firmware", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Firmware Version of Instrument.
        /// </summary>
        public static string Firmware_Version_of_Instrument {
            get {
                return ResourceManager.GetString("Firmware_Version_of_Instrument", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Firmware selected.
        /// </summary>
        public static string Firmware_selected {
            get {
                return ResourceManager.GetString("Firmware_selected", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Flow calibration read done.
        /// </summary>
        public static string FlowCalRead_Done {
            get {
                return ResourceManager.GetString("FlowCalRead_Done", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Flow calibration read failed.
        /// </summary>
        public static string FlowCalRead_Failed {
            get {
                return ResourceManager.GetString("FlowCalRead_Failed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Flow Calibration.
        /// </summary>
        public static string Flow_Cal {
            get {
                return ResourceManager.GetString("Flow_Cal", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Format File Store.
        /// </summary>
        public static string Format_File_Store {
            get {
                return ResourceManager.GetString("Format_File_Store", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to AGW mg.
        /// </summary>
        public static string GC_COL_AGW_MG {
            get {
                return ResourceManager.GetString("GC_COL_AGW_MG", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to AGW ppm.
        /// </summary>
        public static string GC_COL_AGW_PPM {
            get {
                return ResourceManager.GetString("GC_COL_AGW_PPM", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to French Name.
        /// </summary>
        public static string GC_COL_FRENCH_NAME {
            get {
                return ResourceManager.GetString("GC_COL_FRENCH_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to German Name.
        /// </summary>
        public static string GC_COL_GERMAN_NAME {
            get {
                return ResourceManager.GetString("GC_COL_GERMAN_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to VLE mg.
        /// </summary>
        public static string GC_COL_VLE_MG {
            get {
                return ResourceManager.GetString("GC_COL_VLE_MG", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to VLE ppm.
        /// </summary>
        public static string GC_COL_VLE_PPM {
            get {
                return ResourceManager.GetString("GC_COL_VLE_PPM", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to VME mg.
        /// </summary>
        public static string GC_COL_VME_MG {
            get {
                return ResourceManager.GetString("GC_COL_VME_MG", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to VME ppm.
        /// </summary>
        public static string GC_COL_VME_PPM {
            get {
                return ResourceManager.GetString("GC_COL_VME_PPM", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 10.6 Lamp.
        /// </summary>
        public static string GT_COL_10_6_lamp {
            get {
                return ResourceManager.GetString("GT_COL_10_6_lamp", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 11.7 Lamp.
        /// </summary>
        public static string GT_COL_11_7_lamp {
            get {
                return ResourceManager.GetString("GT_COL_11_7_lamp", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 8.4 Lamp.
        /// </summary>
        public static string GT_COL_8_4_lamp {
            get {
                return ResourceManager.GetString("GT_COL_8_4_lamp", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 9.8 Lamp.
        /// </summary>
        public static string GT_COL_9_8_lamp {
            get {
                return ResourceManager.GetString("GT_COL_9_8_lamp", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Abbreviation.
        /// </summary>
        public static string GT_COL_Abbreviation {
            get {
                return ResourceManager.GetString("GT_COL_Abbreviation", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to EH40 STEL mg.
        /// </summary>
        public static string GT_COL_EH40_STEL_mg {
            get {
                return ResourceManager.GetString("GT_COL_EH40_STEL_mg", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to EH40 STEL ppm.
        /// </summary>
        public static string GT_COL_EH40_STEL_ppm {
            get {
                return ResourceManager.GetString("GT_COL_EH40_STEL_ppm", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to EH40 TWA mg.
        /// </summary>
        public static string GT_COL_EH40_TWA_mg {
            get {
                return ResourceManager.GetString("GT_COL_EH40_TWA_mg", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to EH40 TWA ppm.
        /// </summary>
        public static string GT_COL_EH40_TWA_ppm {
            get {
                return ResourceManager.GetString("GT_COL_EH40_TWA_ppm", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Formula.
        /// </summary>
        public static string GT_COL_Formula {
            get {
                return ResourceManager.GetString("GT_COL_Formula", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Gas Name.
        /// </summary>
        public static string GT_COL_Gas_name {
            get {
                return ResourceManager.GetString("GT_COL_Gas_name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Molecular Weight.
        /// </summary>
        public static string GT_COL_Molecular_weight {
            get {
                return ResourceManager.GetString("GT_COL_Molecular_weight", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to NIOSH STEL mg.
        /// </summary>
        public static string GT_COL_NIOSH_STEL_mg {
            get {
                return ResourceManager.GetString("GT_COL_NIOSH_STEL_mg", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to NIOSH STEL ppm.
        /// </summary>
        public static string GT_COL_NIOSH_STEL_ppm {
            get {
                return ResourceManager.GetString("GT_COL_NIOSH_STEL_ppm", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to NIOSH TWA mg.
        /// </summary>
        public static string GT_COL_NIOSH_TWA_mg {
            get {
                return ResourceManager.GetString("GT_COL_NIOSH_TWA_mg", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to NIOSH TWA ppm.
        /// </summary>
        public static string GT_COL_NIOSH_TWA_ppm {
            get {
                return ResourceManager.GetString("GT_COL_NIOSH_TWA_ppm", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to OSHA STEL mg.
        /// </summary>
        public static string GT_COL_OSHA_STEL_mg {
            get {
                return ResourceManager.GetString("GT_COL_OSHA_STEL_mg", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to OSHA STEL ppm.
        /// </summary>
        public static string GT_COL_OSHA_STEL_ppm {
            get {
                return ResourceManager.GetString("GT_COL_OSHA_STEL_ppm", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to OSHA TWA mg.
        /// </summary>
        public static string GT_COL_OSHA_TWA_mg {
            get {
                return ResourceManager.GetString("GT_COL_OSHA_TWA_mg", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to OSHA TWA ppm.
        /// </summary>
        public static string GT_COL_OSHA_TWA_ppm {
            get {
                return ResourceManager.GetString("GT_COL_OSHA_TWA_ppm", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select.
        /// </summary>
        public static string GT_COL_Select {
            get {
                return ResourceManager.GetString("GT_COL_Select", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to High Alarm mg.
        /// </summary>
        public static string GT_COL_high_alarm_mg {
            get {
                return ResourceManager.GetString("GT_COL_high_alarm_mg", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to High Alarm ppm.
        /// </summary>
        public static string GT_COL_high_alarm_ppm {
            get {
                return ResourceManager.GetString("GT_COL_high_alarm_ppm", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Low Alarm mg.
        /// </summary>
        public static string GT_COL_low_alarm_mg {
            get {
                return ResourceManager.GetString("GT_COL_low_alarm_mg", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Low Alarm ppm.
        /// </summary>
        public static string GT_COL_low_alarm_ppm {
            get {
                return ResourceManager.GetString("GT_COL_low_alarm_ppm", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Gas.
        /// </summary>
        public static string Gas {
            get {
                return ResourceManager.GetString("Gas", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Gas table read done.
        /// </summary>
        public static string GasTableRead_Done {
            get {
                return ResourceManager.GetString("GasTableRead_Done", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Gas table read failed.
        /// </summary>
        public static string GasTableRead_Failed {
            get {
                return ResourceManager.GetString("GasTableRead_Failed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Gas Table.
        /// </summary>
        public static string Gas_Table {
            get {
                return ResourceManager.GetString("Gas_Table", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Gas Table Files.
        /// </summary>
        public static string Gas_Table_Files {
            get {
                return ResourceManager.GetString("Gas_Table_Files", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Gas Table Version.
        /// </summary>
        public static string Gas_Table_Version {
            get {
                return ResourceManager.GetString("Gas_Table_Version", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Health and safety read done.
        /// </summary>
        public static string HealthSafetyRead_Done {
            get {
                return ResourceManager.GetString("HealthSafetyRead_Done", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Health and safety read failed.
        /// </summary>
        public static string HealthSafetyRead_Failed {
            get {
                return ResourceManager.GetString("HealthSafetyRead_Failed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Health and Safety.
        /// </summary>
        public static string Health_and_Safety {
            get {
                return ResourceManager.GetString("Health_and_Safety", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Help.
        /// </summary>
        public static string Help {
            get {
                return ResourceManager.GetString("Help", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Home.
        /// </summary>
        public static string Home {
            get {
                return ResourceManager.GetString("Home", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ID.
        /// </summary>
        public static string ID {
            get {
                return ResourceManager.GetString("ID", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Install Upgrade.
        /// </summary>
        public static string Install_Upgrade {
            get {
                return ResourceManager.GetString("Install_Upgrade", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Instrument.
        /// </summary>
        public static string Instrument {
            get {
                return ResourceManager.GetString("Instrument", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Instrument(s).
        /// </summary>
        public static string Instrument_s {
            get {
                return ResourceManager.GetString("Instrument_s", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Interval.
        /// </summary>
        public static string Interval {
            get {
                return ResourceManager.GetString("Interval", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Invalid.
        /// </summary>
        public static string Invalid {
            get {
                return ResourceManager.GetString("Invalid", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Invalid Gas Table.
        /// </summary>
        public static string Invalid_Gas_Table {
            get {
                return ResourceManager.GetString("Invalid_Gas_Table", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Invalid Gas Table For this Instrument.
        /// </summary>
        public static string Invalid_Gas_Table_For_this_Instrument {
            get {
                return ResourceManager.GetString("Invalid_Gas_Table_For_this_Instrument", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Invalid data, please enter a numeric value.
        /// </summary>
        public static string Invalid_data_please_enter_a_numeric_value {
            get {
                return ResourceManager.GetString("Invalid_data_please_enter_a_numeric_value", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Invalid licence file.
        /// </summary>
        public static string Invalid_licence_file {
            get {
                return ResourceManager.GetString("Invalid_licence_file", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Invalid start time.
        /// </summary>
        public static string Invalid_start_time {
            get {
                return ResourceManager.GetString("Invalid_start_time", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Lamp.
        /// </summary>
        public static string Lamp {
            get {
                return ResourceManager.GetString("Lamp", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Load CSV.
        /// </summary>
        public static string Load_CSV {
            get {
                return ResourceManager.GetString("Load_CSV", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Lock.
        /// </summary>
        public static string Lock {
            get {
                return ResourceManager.GetString("Lock", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log End.
        /// </summary>
        public static string LogEnd {
            get {
                return ResourceManager.GetString("LogEnd", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log Start.
        /// </summary>
        public static string LogStart {
            get {
                return ResourceManager.GetString("LogStart", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log Full.
        /// </summary>
        public static string Log_Full {
            get {
                return ResourceManager.GetString("Log_Full", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Logging Started.
        /// </summary>
        public static string Logging_Started {
            get {
                return ResourceManager.GetString("Logging_Started", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Logo.
        /// </summary>
        public static string Logo {
            get {
                return ResourceManager.GetString("Logo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Logo read done.
        /// </summary>
        public static string LogoRead_Done {
            get {
                return ResourceManager.GetString("LogoRead_Done", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Logo read failed.
        /// </summary>
        public static string LogoRead_Failed {
            get {
                return ResourceManager.GetString("LogoRead_Failed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Lower Alarm.
        /// </summary>
        public static string Lower_Alarm {
            get {
                return ResourceManager.GetString("Lower_Alarm", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Manage.
        /// </summary>
        public static string Manage {
            get {
                return ResourceManager.GetString("Manage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Max.
        /// </summary>
        public static string Max {
            get {
                return ResourceManager.GetString("Max", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Max Reading.
        /// </summary>
        public static string Max_Reading {
            get {
                return ResourceManager.GetString("Max_Reading", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Maximum.
        /// </summary>
        public static string Maximum {
            get {
                return ResourceManager.GetString("Maximum", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Menu.
        /// </summary>
        public static string Menu {
            get {
                return ResourceManager.GetString("Menu", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Min.
        /// </summary>
        public static string Min {
            get {
                return ResourceManager.GetString("Min", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Neither.
        /// </summary>
        public static string Neither {
            get {
                return ResourceManager.GetString("Neither", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to New firmware is available.
        /// </summary>
        public static string New_firmware_is_available {
            get {
                return ResourceManager.GetString("New_firmware_is_available", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No Health and Safety.
        /// </summary>
        public static string No_Health_and_Safety {
            get {
                return ResourceManager.GetString("No_Health_and_Safety", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No space on the instrument, delete logs.
        /// </summary>
        public static string No_Space_delete_logs {
            get {
                return ResourceManager.GetString("No_Space_delete_logs", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No data.
        /// </summary>
        public static string No_data {
            get {
                return ResourceManager.GetString("No_data", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Older Versions.
        /// </summary>
        public static string Older_Versions {
            get {
                return ResourceManager.GetString("Older_Versions", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Open.
        /// </summary>
        public static string Open {
            get {
                return ResourceManager.GetString("Open", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Open File.
        /// </summary>
        public static string Open_File {
            get {
                return ResourceManager.GetString("Open_File", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Operation in Progress.
        /// </summary>
        public static string Operation_in_Progress {
            get {
                return ResourceManager.GetString("Operation_in_Progress", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to PC Version Needed: .
        /// </summary>
        public static string PCVersionNeeded {
            get {
                return ResourceManager.GetString("PCVersionNeeded", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to PRES.
        /// </summary>
        public static string PRES {
            get {
                return ResourceManager.GetString("PRES", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Page.
        /// </summary>
        public static string Page {
            get {
                return ResourceManager.GetString("Page", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Print.
        /// </summary>
        public static string Print {
            get {
                return ResourceManager.GetString("Print", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Problem reading configuration.
        /// </summary>
        public static string Problem_reading_configuration {
            get {
                return ResourceManager.GetString("Problem_reading_configuration", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Problem reading datalog.
        /// </summary>
        public static string Problem_reading_datalog {
            get {
                return ResourceManager.GetString("Problem_reading_datalog", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Problem reading features.
        /// </summary>
        public static string Problem_reading_features {
            get {
                return ResourceManager.GetString("Problem_reading_features", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Problem reading firmware.
        /// </summary>
        public static string Problem_reading_firmware {
            get {
                return ResourceManager.GetString("Problem_reading_firmware", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Problem reading gas table.
        /// </summary>
        public static string Problem_reading_gastable {
            get {
                return ResourceManager.GetString("Problem_reading_gastable", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Problem reading health and safety.
        /// </summary>
        public static string Problem_reading_hs {
            get {
                return ResourceManager.GetString("Problem_reading_hs", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Problem reading instrument.
        /// </summary>
        public static string Problem_reading_instrument {
            get {
                return ResourceManager.GetString("Problem_reading_instrument", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Problem reading logo.
        /// </summary>
        public static string Problem_reading_logo {
            get {
                return ResourceManager.GetString("Problem_reading_logo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Processing datalog.
        /// </summary>
        public static string Processing_datalog {
            get {
                return ResourceManager.GetString("Processing_datalog", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Processing datalog done.
        /// </summary>
        public static string Processing_datalog_done {
            get {
                return ResourceManager.GetString("Processing_datalog_done", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Processing health and safety.
        /// </summary>
        public static string Processing_hands {
            get {
                return ResourceManager.GetString("Processing_hands", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Processing health and safety done.
        /// </summary>
        public static string Processing_hands_done {
            get {
                return ResourceManager.GetString("Processing_hands_done", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to RH.
        /// </summary>
        public static string RH {
            get {
                return ResourceManager.GetString("RH", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Read.
        /// </summary>
        public static string Read {
            get {
                return ResourceManager.GetString("Read", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Read File Store list.
        /// </summary>
        public static string Read_File_Store_list {
            get {
                return ResourceManager.GetString("Read_File_Store_list", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Read Flow Calibration.
        /// </summary>
        public static string Read_Flow_Calibration {
            get {
                return ResourceManager.GetString("Read_Flow_Calibration", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Ready.
        /// </summary>
        public static string Ready {
            get {
                return ResourceManager.GetString("Ready", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Record Mode.
        /// </summary>
        public static string RecordMode {
            get {
                return ResourceManager.GetString("RecordMode", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Registered to.
        /// </summary>
        public static string Registered_to {
            get {
                return ResourceManager.GetString("Registered_to", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Average.
        /// </summary>
        public static string SK_Average {
            get {
                return ResourceManager.GetString("SK_Average", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cal.
        /// </summary>
        public static string SK_Cal {
            get {
                return ResourceManager.GetString("SK_Cal", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Datalog.
        /// </summary>
        public static string SK_Datalog {
            get {
                return ResourceManager.GetString("SK_Datalog", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Gas.
        /// </summary>
        public static string SK_Gas {
            get {
                return ResourceManager.GetString("SK_Gas", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Health &amp; Safety.
        /// </summary>
        public static string SK_Health_Safety {
            get {
                return ResourceManager.GetString("SK_Health_Safety", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Information.
        /// </summary>
        public static string SK_Information {
            get {
                return ResourceManager.GetString("SK_Information", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Multilog.
        /// </summary>
        public static string SK_Multilog {
            get {
                return ResourceManager.GetString("SK_Multilog", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Options.
        /// </summary>
        public static string SK_Options {
            get {
                return ResourceManager.GetString("SK_Options", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Peak Hold.
        /// </summary>
        public static string SK_Peak_Hold {
            get {
                return ResourceManager.GetString("SK_Peak_Hold", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sleep.
        /// </summary>
        public static string SK_Sleep {
            get {
                return ResourceManager.GetString("SK_Sleep", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Stealth Mode.
        /// </summary>
        public static string SK_Stealth_Mode {
            get {
                return ResourceManager.GetString("SK_Stealth_Mode", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to TAC Mode.
        /// </summary>
        public static string SK_TAC_Mode {
            get {
                return ResourceManager.GetString("SK_TAC_Mode", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tiger Select.
        /// </summary>
        public static string SK_Tiger_Select {
            get {
                return ResourceManager.GetString("SK_Tiger_Select", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Zero.
        /// </summary>
        public static string SK_Zero {
            get {
                return ResourceManager.GetString("SK_Zero", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Zone.
        /// </summary>
        public static string SK_Zone {
            get {
                return ResourceManager.GetString("SK_Zone", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SPAN 1.
        /// </summary>
        public static string SPAN_1 {
            get {
                return ResourceManager.GetString("SPAN_1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SPAN 2.
        /// </summary>
        public static string SPAN_2 {
            get {
                return ResourceManager.GetString("SPAN_2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to STEL Alarm.
        /// </summary>
        public static string STEL_Alarm {
            get {
                return ResourceManager.GetString("STEL_Alarm", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to STEL value.
        /// </summary>
        public static string STEL_value {
            get {
                return ResourceManager.GetString("STEL_value", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Save As.
        /// </summary>
        public static string Save_As {
            get {
                return ResourceManager.GetString("Save_As", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select the folder to write the application to.
        /// </summary>
        public static string SelectApplicationFolder {
            get {
                return ResourceManager.GetString("SelectApplicationFolder", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select Calibration Date.
        /// </summary>
        public static string SelectCalDate {
            get {
                return ResourceManager.GetString("SelectCalDate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select All.
        /// </summary>
        public static string Select_All {
            get {
                return ResourceManager.GetString("Select_All", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Send to Instrument.
        /// </summary>
        public static string Send_to_Instrument {
            get {
                return ResourceManager.GetString("Send_to_Instrument", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Service.
        /// </summary>
        public static string Service {
            get {
                return ResourceManager.GetString("Service", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Session.
        /// </summary>
        public static string Session {
            get {
                return ResourceManager.GetString("Session", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Session Id.
        /// </summary>
        public static string Session_Id {
            get {
                return ResourceManager.GetString("Session_Id", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Session No.
        /// </summary>
        public static string Session_No {
            get {
                return ResourceManager.GetString("Session_No", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Set Default Settings.
        /// </summary>
        public static string Set_Default_Settings {
            get {
                return ResourceManager.GetString("Set_Default_Settings", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Settings cannot be adjusted.
        /// </summary>
        public static string Settings_cannot_adjust {
            get {
                return ResourceManager.GetString("Settings_cannot_adjust", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Setup Inhibited.
        /// </summary>
        public static string Setup_Inhibited {
            get {
                return ResourceManager.GetString("Setup_Inhibited", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Single reading.
        /// </summary>
        public static string Singlereading {
            get {
                return ResourceManager.GetString("Singlereading", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Snapshots.
        /// </summary>
        public static string Snapshots {
            get {
                return ResourceManager.GetString("Snapshots", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Soft Menu.
        /// </summary>
        public static string Soft_Menu {
            get {
                return ResourceManager.GetString("Soft_Menu", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sound.
        /// </summary>
        public static string Sound {
            get {
                return ResourceManager.GetString("Sound", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Start Date.
        /// </summary>
        public static string Start_Date {
            get {
                return ResourceManager.GetString("Start_Date", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Startup Text.
        /// </summary>
        public static string Startup_Text {
            get {
                return ResourceManager.GetString("Startup_Text", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Status.
        /// </summary>
        public static string Status {
            get {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please upgrade this program..
        /// </summary>
        public static string SuggestUpgrade {
            get {
                return ResourceManager.GetString("SuggestUpgrade", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Summary.
        /// </summary>
        public static string Summary {
            get {
                return ResourceManager.GetString("Summary", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to TEMP.
        /// </summary>
        public static string TEMP {
            get {
                return ResourceManager.GetString("TEMP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to TWA and STEL.
        /// </summary>
        public static string TWA_AND_STEL {
            get {
                return ResourceManager.GetString("TWA_AND_STEL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to TWA Alarm.
        /// </summary>
        public static string TWA_Alarm {
            get {
                return ResourceManager.GetString("TWA_Alarm", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to There was a problem writing to the instrument.
        /// </summary>
        public static string There_was_a_problem_writing_to_the_instrument {
            get {
                return ResourceManager.GetString("There_was_a_problem_writing_to_the_instrument", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Threshold.
        /// </summary>
        public static string Threshold {
            get {
                return ResourceManager.GetString("Threshold", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tiger Select calibration read done.
        /// </summary>
        public static string TigerSelectCalRead_Done {
            get {
                return ResourceManager.GetString("TigerSelectCalRead_Done", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tiger Select calibration read failed.
        /// </summary>
        public static string TigerSelectCalRead_Failed {
            get {
                return ResourceManager.GetString("TigerSelectCalRead_Failed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tiger Select Calibration.
        /// </summary>
        public static string TigerSelect_Cal {
            get {
                return ResourceManager.GetString("TigerSelect_Cal", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tiger Select.
        /// </summary>
        public static string Tiger_Select {
            get {
                return ResourceManager.GetString("Tiger_Select", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tiger Select Filter Tube Fitted.
        /// </summary>
        public static string Tiger_Select_Filter_Tube_Fitted {
            get {
                return ResourceManager.GetString("Tiger_Select_Filter_Tube_Fitted", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Time.
        /// </summary>
        public static string Time {
            get {
                return ResourceManager.GetString("Time", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tube Result.
        /// </summary>
        public static string Tube_Result {
            get {
                return ResourceManager.GetString("Tube_Result", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Units.
        /// </summary>
        public static string Units {
            get {
                return ResourceManager.GetString("Units", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unknown.
        /// </summary>
        public static string Unknown {
            get {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unselect All.
        /// </summary>
        public static string Unselect_All {
            get {
                return ResourceManager.GetString("Unselect_All", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Update.
        /// </summary>
        public static string Update {
            get {
                return ResourceManager.GetString("Update", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Upgrading the firmware deletes the datalog on the instrument..
        /// </summary>
        public static string Upgrading_delete_warning {
            get {
                return ResourceManager.GetString("Upgrading_delete_warning", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Upper Alarm.
        /// </summary>
        public static string Upper_Alarm {
            get {
                return ResourceManager.GetString("Upper_Alarm", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to User Calibration Date.
        /// </summary>
        public static string UserCalDate {
            get {
                return ResourceManager.GetString("UserCalDate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to User calibration read done.
        /// </summary>
        public static string UserCalRead_Done {
            get {
                return ResourceManager.GetString("UserCalRead_Done", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to User calibration read failed.
        /// </summary>
        public static string UserCalRead_Failed {
            get {
                return ResourceManager.GetString("UserCalRead_Failed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to User Calibration.
        /// </summary>
        public static string User_Cal {
            get {
                return ResourceManager.GetString("User_Cal", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Valid Until.
        /// </summary>
        public static string Valid_Until {
            get {
                return ResourceManager.GetString("Valid_Until", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Version.
        /// </summary>
        public static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The instrument and this program are not compatible..
        /// </summary>
        public static string VersionIncompatibility {
            get {
                return ResourceManager.GetString("VersionIncompatibility", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Vibrate.
        /// </summary>
        public static string Vibrate {
            get {
                return ResourceManager.GetString("Vibrate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to View Manual.
        /// </summary>
        public static string View_Manual {
            get {
                return ResourceManager.GetString("View_Manual", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to View Release Notes.
        /// </summary>
        public static string View_Release_Notes {
            get {
                return ResourceManager.GetString("View_Release_Notes", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to WARNING.
        /// </summary>
        public static string WARNING {
            get {
                return ResourceManager.GetString("WARNING", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Web Support.
        /// </summary>
        public static string Web_Support {
            get {
                return ResourceManager.GetString("Web_Support", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When Created.
        /// </summary>
        public static string When_Created {
            get {
                return ResourceManager.GetString("When_Created", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Write Tiger PC to a memory stick.
        /// </summary>
        public static string WriteTigerPC {
            get {
                return ResourceManager.GetString("WriteTigerPC", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Wrong gas table for this instrument.
        /// </summary>
        public static string WrongGasTable {
            get {
                return ResourceManager.GetString("WrongGasTable", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Wrong instrument.
        /// </summary>
        public static string WrongInstrument {
            get {
                return ResourceManager.GetString("WrongInstrument", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Zero on Carbon Canister.
        /// </summary>
        public static string Zero_on_Carbon_Canister {
            get {
                return ResourceManager.GetString("Zero_on_Carbon_Canister", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Zeroing.
        /// </summary>
        public static string Zeroing {
            get {
                return ResourceManager.GetString("Zeroing", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Zone.
        /// </summary>
        public static string Zone {
            get {
                return ResourceManager.GetString("Zone", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Zone Name.
        /// </summary>
        public static string Zone_Name {
            get {
                return ResourceManager.GetString("Zone_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Zones.
        /// </summary>
        public static string Zones {
            get {
                return ResourceManager.GetString("Zones", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Zoom area.
        /// </summary>
        public static string Zoom_area {
            get {
                return ResourceManager.GetString("Zoom_area", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Zoom centre.
        /// </summary>
        public static string Zoom_centre {
            get {
                return ResourceManager.GetString("Zoom_centre", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Zoom to fit.
        /// </summary>
        public static string Zoom_to_fit {
            get {
                return ResourceManager.GetString("Zoom_to_fit", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to hours.
        /// </summary>
        public static string hours {
            get {
                return ResourceManager.GetString("hours", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to minutes.
        /// </summary>
        public static string minutes {
            get {
                return ResourceManager.GetString("minutes", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to none.
        /// </summary>
        public static string none {
            get {
                return ResourceManager.GetString("none", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to readings.
        /// </summary>
        public static string readings {
            get {
                return ResourceManager.GetString("readings", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to sec per average reading.
        /// </summary>
        public static string sec_per_average_reading {
            get {
                return ResourceManager.GetString("sec_per_average_reading", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to min.
        /// </summary>
        public static string short_minute {
            get {
                return ResourceManager.GetString("short_minute", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to sec.
        /// </summary>
        public static string short_second {
            get {
                return ResourceManager.GetString("short_second", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to skipped.
        /// </summary>
        public static string skipped {
            get {
                return ResourceManager.GetString("skipped", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to volume.
        /// </summary>
        public static string volume {
            get {
                return ResourceManager.GetString("volume", resourceCulture);
            }
        }
    }
}
