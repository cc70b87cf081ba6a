using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using SysFramework.Tools.SysPanel;
using SysFramework.Tools.SysTableLayout;

namespace SysFramework.Tools.SysAlertMessage
{
    /// <summary>
    /// Alert dialog: a movable header with the company and product names, the icon, the message, an optional link and the choice buttons.
    /// </summary>
    public class AlertMessage : Form
    {
        #region Declarations
        /// <summary>
        /// This is the header that drags the dialog.
        /// </summary>
        private MovablePanel pnlHeader;
        private SysFramework.Tools.SysLabel.SysLabel lblCompanyName;
        private SysFramework.Tools.SysLabel.SysLabel lblProductName;
        private SysTableLayoutPanel tblBody;
        private PictureBox picIcon;
        private Control m_messageControl;
        private LinkLabel lnkLink;
        private FlowLayoutPanel pnlButtons;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor for the alert with a short message.
        /// </summary>
        public AlertMessage() : this(false)
        {
        }

        /// <summary>
        /// Constructor for the alert; a long message is shown in a read-only scrolling box.
        /// </summary>
        /// <param name="p_isLongMessage">Whether the message is long.</param>
        internal AlertMessage(bool p_isLongMessage)
        {
            pnlHeader = new MovablePanel { Movable = true, Dock = DockStyle.Top, Height = 48, BackColor = Color.SteelBlue };
            lblProductName = new SysFramework.Tools.SysLabel.SysLabel { Movable = true, AutoSize = true, Location = new Point(10, 6), ForeColor = Color.White, Font = new Font(Font, FontStyle.Bold) };
            lblCompanyName = new SysFramework.Tools.SysLabel.SysLabel { Movable = true, AutoSize = true, Location = new Point(10, 26), ForeColor = Color.White };
            pnlHeader.Controls.Add(lblProductName);
            pnlHeader.Controls.Add(lblCompanyName);

            picIcon = new PictureBox { Size = new Size(32, 32), SizeMode = PictureBoxSizeMode.CenterImage };
            if (p_isLongMessage)
                m_messageControl = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };
            else
                m_messageControl = new SysFramework.Tools.SysLabel.SysLabel { Dock = DockStyle.Fill };
            lnkLink = new LinkLabel { AutoSize = true, Visible = false };
            lnkLink.LinkClicked += (sender, e) => Process.Start(Convert.ToString(e.Link.LinkData));

            tblBody = new SysTableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 2, Padding = new Padding(8) };
            tblBody.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 44));
            tblBody.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            tblBody.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            tblBody.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tblBody.Controls.Add(picIcon, 0, 0);
            tblBody.Controls.Add(m_messageControl, 1, 0);
            tblBody.Controls.Add(lnkLink, 1, 1);

            pnlButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 38, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };

            Controls.Add(tblBody);
            Controls.Add(pnlButtons);
            Controls.Add(pnlHeader);
            ClientSize = p_isLongMessage ? new Size(480, 320) : new Size(400, 190);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
        }
        #endregion

        #region SetFields Method
        /// <summary>
        /// Shows the given names, message, icon, link and buttons.
        /// </summary>
        /// <param name="p_objAlertParams">What the alert shows.</param>
        public void SetFields(AlertParams p_objAlertParams)
        {
            lblCompanyName.Text = p_objAlertParams.CompanyName;
            lblProductName.Text = p_objAlertParams.ProductName;
            m_messageControl.Text = p_objAlertParams.Message;

            Icon icon = SystemIcons.Information;
            if (p_objAlertParams.ObjIconType == IconType.ERROR)
                icon = SystemIcons.Error;
            else if (p_objAlertParams.ObjIconType == IconType.WARNING)
                icon = SystemIcons.Warning;
            else if (p_objAlertParams.ObjIconType == IconType.QUESTION)
                icon = SystemIcons.Question;
            picIcon.Image = icon.ToBitmap();

            if (!string.IsNullOrEmpty(p_objAlertParams.LinkText))
            {
                lnkLink.Text = p_objAlertParams.LinkText;
                lnkLink.Links[0].LinkData = p_objAlertParams.LinkValue;
                lnkLink.Visible = true;
            }

            // The flow is right to left: the last button added stands first.
            if (p_objAlertParams.ChoiceButton == Choice.YESNO || p_objAlertParams.ChoiceButton == Choice.NO)
                AddButton("No", DialogResult.No);
            if (p_objAlertParams.ChoiceButton == Choice.YESNO || p_objAlertParams.ChoiceButton == Choice.YES)
                AddButton("Yes", DialogResult.Yes);
            if (p_objAlertParams.ChoiceButton == Choice.OK)
                AddButton("OK", DialogResult.OK);
        }
        #endregion

        #region AddButton Method
        private void AddButton(string p_text, DialogResult p_result)
        {
            Button button = new Button { Text = p_text, DialogResult = p_result };
            pnlButtons.Controls.Add(button);
            AcceptButton = button;
        }
        #endregion
    }

    /// <summary>
    /// Alert dialog for a long message, shown in a read-only scrolling box.
    /// </summary>
    public class AlertLongMessage : AlertMessage
    {
        /// <summary>
        /// Constructor for AlertLongMessage.
        /// </summary>
        public AlertLongMessage() : base(true)
        {
        }
    }
}
