/*
 * Holds the icon and button choices for alert dialogs and AlertParams, the field bag that each
 * SysUtil.ShowAlert overload fills and passes to SetFields on the alert form. An internal Common
 * class keeps fixed display names for prerequisite checks.
 */
using System;
using System.IO;

namespace SysFramework.Tools
{
    public enum IconType
    {
        ERROR,
        WARNING,
        INFORMATION,
        QUESTION
    }
    public enum Choice
    {
        NULL,
        /// <summary>
        /// YESNO selects a pair of buttons, while YES, NO and OK each name one.
        /// </summary>
        YESNO,
        YES,
        NO,
        OK
    }
    public class AlertParams
    {
        /// <summary>
        /// This is CompanyName.
        /// </summary>
        public string CompanyName;

        /// <summary>
        /// This is ProductName.
        /// </summary>
        public string ProductName;

        /// <summary>
        /// This is Message.
        /// </summary>
        public string Message;

        /// <summary>
        /// This is LinkText.
        /// </summary>
        public string LinkText;

        /// <summary>
        /// This is LinkValue.
        /// </summary>
        public string LinkValue;

        /// <summary>
        /// This is ChoiceButton.
        /// </summary>
        public Choice ChoiceButton;

        /// <summary>
        /// This is ObjIconType.
        /// </summary>
        public IconType ObjIconType;

        /// <summary>
        /// Constructor for AlertParams.
        /// </summary>
        public AlertParams()
        {
            // Strings start empty rather than null, so a caller that sets only some fields, as the
            // two-argument ShowAlert does, leaves the rest empty.
            CompanyName = string.Empty;
            ProductName = string.Empty;
            Message = string.Empty;
            LinkText = string.Empty;
            LinkValue = string.Empty;
            // With no other settings, the dialog gets one OK button and the information icon; the
            // two-argument ShowAlert sets neither and relies on this.
            ChoiceButton = Choice.OK;
            ObjIconType = IconType.INFORMATION;
        }
    }

    /// <summary>
    /// Being internal, these labels can be read only from inside this assembly.
    /// </summary>
    internal class Common
    {
        internal const string PrerequisiteOutlook = "Outlook";
        internal const string PrerequisiteLotusNotes = "Lotus Notes";
        internal const string PrerequisiteOutlookComponent = "Outlook Component";
        internal const string PrerequisiteLotusNotesComponent = "Lotus Notes Component";
        internal const string PrerequisiteOutlookConfigured = "Outlook Profile Configured";
        internal const string PrerequisiteNovellInstalled = "Novell Installed";
        internal const string PrerequisiteAccessToFS = "Access To File System";
        internal const string PrerequisiteOSType = "32 Bit Operating SysTem";
        internal const string PrerequisiteNetFrameworkType = ".Net Framework 3.5";
        internal const string PrerequisiteOfficeUpGrade = "Microsoft Office 2007 or Above Version";
    }
}
