/*
 * Keeps the program's per-user settings on top of ApplicationSettingsBase. Each property reads and
 * writes one entry of the base class's indexer under its own name, and until the user has a saved
 * value, a read returns the property's DefaultSettingValue string converted to the property's
 * type. Every part of the program reaches the settings through the single synchronized Default
 * instance, and Save on it writes them out. Just before a save, the two colour settings are
 * assigned again so that they are stored as values set anew.
 */
namespace ConvertImagesToVideo4dots.Properties {

    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        /// <summary>
        /// Built once, when the class is first used. The cast back to Settings relies on
        /// Synchronized returning the instance it was given, now marked synchronized, so access
        /// through it is serialised across threads.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        /// <summary>
        /// Every reader and writer shares this one instance, so a value set in one place is seen
        /// everywhere and goes out with the next Save.
        /// </summary>
        public static Settings Default {
            get {
                // No new object is made per call; each caller gets the same instance built by the
                // static initialiser.
                return defaultInstance;
            }
        }

        // Mono saves a colour that still holds its default value as an empty one; a colour set
        // anew is saved by its name.
        protected override void OnSettingsSaving(object sender, global::System.ComponentModel.CancelEventArgs e) {
            // Reading the colour and writing it back sends it through the indexer's setter, so the
            // colour counts as set anew even though its value does not change. The setter still
            // raises the change events for it.
            this.BackgroundColor = this.BackgroundColor;
            // The same is done for the text colour; these two are the only settings touched here.
            this.TextFontColor = this.TextFontColor;
            // The assignments come before the base call, so handlers of the SettingsSaving event
            // already see them. If a handler sets e.Cancel, nothing is saved, but the colours stay
            // assigned in memory.
            base.OnSettingsSaving(sender, e);
        }

        /// <summary>
        /// User scope makes the value writable and saved per user by Save. The empty default means
        /// a read before any save returns "" rather than null.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AddFilesRecent {
            get {
                // The cast takes whatever object the indexer holds; a stored value of another type
                // would throw InvalidCastException here rather than return a default.
                return ((string)(this["AddFilesRecent"]));
            }
            set {
                // Writing through the indexer first raises SettingChanging, and a handler that
                // cancels it leaves the old value in place. Otherwise PropertyChanged follows, and
                // the value stays in memory until Save.
                this["AddFilesRecent"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AddFolderRecent {
            get {
                return ((string)(this["AddFolderRecent"]));
            }
            set {
                this["AddFolderRecent"] = value;
            }
        }

        /// <summary>
        /// The default "Black" goes through the Color type converter, so a first read yields the
        /// named colour Black rather than an empty colour. Saving it is handled by the reassignment
        /// in OnSettingsSaving.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::System.Drawing.Color BackgroundColor {
            get {
                // Color is a struct, so the caller gets its own copy, and changing that copy does
                // not change the setting; only the setter does.
                return ((global::System.Drawing.Color)(this["BackgroundColor"]));
            }
            set {
                this["BackgroundColor"] = value;
            }
        }

        /// <summary>
        /// This and LastBackgroundMusic further down are two separate strings, and nothing in this
        /// class keeps them in step.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string BackgroundMusic {
            get {
                return ((string)(this["BackgroundMusic"]));
            }
            set {
                this["BackgroundMusic"] = value;
            }
        }

        /// <summary>
        /// The default "100%" is kept as text with the percent sign included; turning it into a
        /// number is left to the code that reads it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100%")]
        public string BackgroundMusicVolume {
            get {
                return ((string)(this["BackgroundMusicVolume"]));
            }
            set {
                this["BackgroundMusicVolume"] = value;
            }
        }

        /// <summary>
        /// The default "1" is converted to the decimal 1. Being a decimal, a fractional value such
        /// as 1.5 is kept exactly.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public decimal EffectDuration {
            get {
                // Unboxing needs the stored object to be exactly a decimal; an int stored under
                // this name would throw here.
                return ((decimal)(this["EffectDuration"]));
            }
            set {
                this["EffectDuration"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExploreDocumentOnFinish {
            get {
                return ((bool)(this["ExploreDocumentOnFinish"]));
            }
            set {
                this["ExploreDocumentOnFinish"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExtendVideoAudio {
            get {
                return ((bool)(this["ExtendVideoAudio"]));
            }
            set {
                this["ExtendVideoAudio"] = value;
            }
        }

        /// <summary>
        /// This is an int, not a bool, so any whole number can be stored; a first read gives 0.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int FFMPEG64Bit {
            get {
                return ((int)(this["FFMPEG64Bit"]));
            }
            set {
                this["FFMPEG64Bit"] = value;
            }
        }

        /// <summary>
        /// The value is a plain int defaulting to 0, and which number stands for which choice is
        /// decided by the code that reads it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ImageAlign {
            get {
                return ((int)(this["ImageAlign"]));
            }
            set {
                this["ImageAlign"] = value;
            }
        }

        /// <summary>
        /// Saved values are bare numbers, so changing what each number means in the reading code
        /// also changes what settings already saved mean.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ImageTransition {
            get {
                return ((int)(this["ImageTransition"]));
            }
            set {
                this["ImageTransition"] = value;
            }
        }

        /// <summary>
        /// This and the other recent-list strings each default to "". How entries are packed into
        /// one string is up to the code that writes them.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ImportListRecent {
            get {
                return ((string)(this["ImportListRecent"]));
            }
            set {
                this["ImportListRecent"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastBackgroundMusic {
            get {
                return ((string)(this["LastBackgroundMusic"]));
            }
            set {
                this["LastBackgroundMusic"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LoopBackgroundMusic {
            get {
                return ((bool)(this["LoopBackgroundMusic"]));
            }
            set {
                this["LoopBackgroundMusic"] = value;
            }
        }

        /// <summary>
        /// This and the other settings starting with OF, except OFDeinterlace and OFVideoSize,
        /// default to "", so a first read of each gives an empty string.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string OFAdditionalParameters {
            get {
                return ((string)(this["OFAdditionalParameters"]));
            }
            set {
                this["OFAdditionalParameters"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string OFAspectRatio {
            get {
                return ((string)(this["OFAspectRatio"]));
            }
            set {
                this["OFAspectRatio"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string OFAudioBitrate {
            get {
                return ((string)(this["OFAudioBitrate"]));
            }
            set {
                this["OFAudioBitrate"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string OFAudioChannels {
            get {
                return ((string)(this["OFAudioChannels"]));
            }
            set {
                this["OFAudioChannels"] = value;
            }
        }

        /// <summary>
        /// The string "False" is converted to the bool false for a first read.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool OFDeinterlace {
            get {
                return ((bool)(this["OFDeinterlace"]));
            }
            set {
                this["OFDeinterlace"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string OFFrameRate {
            get {
                return ((string)(this["OFFrameRate"]));
            }
            set {
                this["OFFrameRate"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string OFSampleRate {
            get {
                return ((string)(this["OFSampleRate"]));
            }
            set {
                this["OFSampleRate"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string OFVideoBitrate {
            get {
                return ((string)(this["OFVideoBitrate"]));
            }
            set {
                this["OFVideoBitrate"] = value;
            }
        }

        /// <summary>
        /// The default "1280x720" is one string; width and height are not split apart in this
        /// class.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1280x720")]
        public string OFVideoSize {
            get {
                return ((string)(this["OFVideoSize"]));
            }
            set {
                this["OFVideoSize"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string OFVolume {
            get {
                return ((string)(this["OFVolume"]));
            }
            set {
                this["OFVolume"] = value;
            }
        }

        /// <summary>
        /// Defaults to "slideshow"; any extension or folder is not part of this value.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("slideshow")]
        public string OutputFilename {
            get {
                return ((string)(this["OutputFilename"]));
            }
            set {
                this["OutputFilename"] = value;
            }
        }

        /// <summary>
        /// Like the other int settings, 0 is the first-run value, and its meaning is left to the
        /// reading code.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int OutputFolderIndex {
            get {
                return ((int)(this["OutputFolderIndex"]));
            }
            set {
                this["OutputFolderIndex"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Overwrite {
            get {
                return ((bool)(this["Overwrite"]));
            }
            set {
                this["Overwrite"] = value;
            }
        }

        /// <summary>
        /// An int with default 0, read and written unchanged.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int PickColorMode {
            get {
                return ((int)(this["PickColorMode"]));
            }
            set {
                this["PickColorMode"] = value;
            }
        }

        /// <summary>
        /// RecordingAddToFirst defaults to true and RecordingAddToSelected to false. They are
        /// separate bools, so nothing here stops both from being true at once.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool RecordingAddToFirst {
            get {
                return ((bool)(this["RecordingAddToFirst"]));
            }
            set {
                this["RecordingAddToFirst"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RecordingAddToSelected {
            get {
                return ((bool)(this["RecordingAddToSelected"]));
            }
            set {
                this["RecordingAddToSelected"] = value;
            }
        }

        /// <summary>
        /// Defaults to an empty string; this class does not check that a stored value matches an
        /// existing device.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RecordingDeviceID {
            get {
                return ((string)(this["RecordingDeviceID"]));
            }
            set {
                this["RecordingDeviceID"] = value;
            }
        }

        /// <summary>
        /// Defaults to true, so this option is on until the user turns it off.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool RotateImageEXIF {
            get {
                return ((bool)(this["RotateImageEXIF"]));
            }
            set {
                this["RotateImageEXIF"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SelectedProfile {
            get {
                return ((string)(this["SelectedProfile"]));
            }
            set {
                this["SelectedProfile"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SelectedProfileCategory {
            get {
                return ((string)(this["SelectedProfileCategory"]));
            }
            set {
                this["SelectedProfileCategory"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SizeMode {
            get {
                return ((int)(this["SizeMode"]));
            }
            set {
                this["SizeMode"] = value;
            }
        }

        /// <summary>
        /// The default "3" is converted to the decimal 3, next to an EffectDuration default of 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public decimal StayDuration {
            get {
                return ((decimal)(this["StayDuration"]));
            }
            set {
                this["StayDuration"] = value;
            }
        }

        /// <summary>
        /// Defaults to true; like every bool here, it is parsed from its default string on a first
        /// read.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool StopRecordingWhenTime {
            get {
                return ((bool)(this["StopRecordingWhenTime"]));
            }
            set {
                this["StopRecordingWhenTime"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TextBold {
            get {
                return ((bool)(this["TextBold"]));
            }
            set {
                this["TextBold"] = value;
            }
        }

        /// <summary>
        /// Only the font's name is stored, with "Arial" as the default; no Font object is created
        /// in this class.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial")]
        public string TextFont {
            get {
                return ((string)(this["TextFont"]));
            }
            set {
                this["TextFont"] = value;
            }
        }

        /// <summary>
        /// The default "Red" is converted by the Color type converter; its saving is also handled
        /// in OnSettingsSaving.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Red")]
        public global::System.Drawing.Color TextFontColor {
            get {
                return ((global::System.Drawing.Color)(this["TextFontColor"]));
            }
            set {
                this["TextFontColor"] = value;
            }
        }

        /// <summary>
        /// The size is a whole number with a default of 24, so fractional sizes cannot be stored
        /// here.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("24")]
        public int TextFontSize {
            get {
                return ((int)(this["TextFontSize"]));
            }
            set {
                this["TextFontSize"] = value;
            }
        }

        /// <summary>
        /// The style flags (bold, italics, strikethrough, underline) and the vertical flag are
        /// separate bools, each defaulting to false. Combining them into one style is left to the
        /// code that reads them.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TextItalics {
            get {
                return ((bool)(this["TextItalics"]));
            }
            set {
                this["TextItalics"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TextStrikethrough {
            get {
                return ((bool)(this["TextStrikethrough"]));
            }
            set {
                this["TextStrikethrough"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TextUnderline {
            get {
                return ((bool)(this["TextUnderline"]));
            }
            set {
                this["TextUnderline"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TextVertical {
            get {
                return ((bool)(this["TextVertical"]));
            }
            set {
                this["TextVertical"] = value;
            }
        }
    }
}
