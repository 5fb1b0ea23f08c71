/*
 * Defines message flyouts built on the DevExpress WindowsUI FlyoutAction, each carrying preset
 * buttons whose Result values become the DialogResult of the shown flyout. FOAAlarm and its
 * subclasses offer a single OK button returning Yes, while FOAConfirm and FOAExitApp add Cancel
 * returning No. The subclasses only fill Caption and Description, some from localized resource
 * strings.
 */
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using Jalvatia.Utils;
using System.Windows.Forms;

namespace Jalvatia.Fendaza
{
    public class FOAAlarm : FOABase
    {
        protected FlyoutCommand commandOK;

        public FOAAlarm() : base()
        {
            // FOAInfo and FOAInputError call this constructor implicitly, so they also get this OK
            // button.
            commandOK = new FlyoutCommand { Text = "OK", Result = DialogResult.Yes };
            Commands.Add(commandOK);
        }
    }

    public class FOAConfirm : FOABase
    {
        protected FlyoutCommand commandOK;
        protected FlyoutCommand commandCancel;

        public FOAConfirm(string caption, string description)
        {
            Caption = caption;
            Description = description;

            commandOK = new FlyoutCommand { Text = "OK", Result = DialogResult.Yes };
            commandCancel = new FlyoutCommand { Text = "Cancel", Result = DialogResult.No };

            Commands.Add(commandOK);
            Commands.Add(commandCancel);
        }

        /// <summary>
        /// Gives the same buttons as the two-argument constructor, with a fixed caption instead of
        /// a supplied one.
        /// </summary>
        public FOAConfirm(string description)
        { 
            Caption = "선택";
            Description = description;

            commandOK = new FlyoutCommand { Text = "OK", Result = DialogResult.Yes };
            commandCancel = new FlyoutCommand { Text = "Cancel", Result = DialogResult.No };

            Commands.Add(commandOK);
            Commands.Add(commandCancel);
        }
    }
    public class FOABase : FlyoutAction
    {
        public FOABase() : base()
        {
        }
    }

    public class FOAInfo : FOAAlarm
    {
        public FOAInfo(string description)
        {
            this.Caption = LanguageUtil.GetStringLanguage("strAlarm");
            this.Description = description;
        }

        public FOAInfo(string caption, string description)
        {
            this.Caption = caption;
            this.Description = description;
        }
    }

    public class FOAExitApp : FOAConfirm
    {
        /// <summary>
        /// The base constructor sets a fixed caption and the buttons; this caption then replaces
        /// it.
        /// </summary>
        public FOAExitApp(string description) : base(description)
        {
            this.Caption = "FENDAZA";
            this.Description = description;
        }
    }

    public class FOAInputError : FOAAlarm
    {
        public FOAInputError()
        {
            this.Caption = "FENDAZA";
            this.Description = LanguageUtil.GetStringLanguage("strErrorInput");
        }
    }
}
