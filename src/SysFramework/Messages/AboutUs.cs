using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using SysFramework.Tools.SysPanel;
using SysFramework.Tools.SysTableLayout;

namespace SysFramework.Tools.SysAboutUs
{
    /// <summary>
    /// About dialog: product name and version, copyright, website and the support resources.
    /// </summary>
    public class AboutUs : Form
    {
        #region Declarations
        private MovablePanel pnlHeader;
        private SysTableLayoutPanel tblBody;
        private Button btnOK;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor for AboutUs.
        /// </summary>
        public AboutUs()
        {
            pnlHeader = new MovablePanel { Movable = true, Dock = DockStyle.Top, Height = 40, BackColor = Color.SteelBlue };
            tblBody = new SysTableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, Padding = new Padding(10), AutoScroll = true };
            btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(tblBody);
            Controls.Add(btnOK);
            Controls.Add(pnlHeader);
            AcceptButton = btnOK;
            Text = "About";
            ClientSize = new Size(360, 300);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
        }
        #endregion

        #region SetFields Method
        /// <summary>
        /// Shows what the parameters hold; the current year where Year is empty.
        /// </summary>
        /// <param name="p_objAboutParams">What the dialog shows.</param>
        public void SetFields(AboutUsParams p_objAboutParams)
        {
            pnlHeader.Controls.Add(new SysFramework.Tools.SysLabel.SysLabel { Text = p_objAboutParams.ProductName, Movable = true, AutoSize = true, Location = new Point(10, 12), ForeColor = Color.White, Font = new Font(Font, FontStyle.Bold) });
            AddText("Version " + p_objAboutParams.ProductVersion);
            string year = string.IsNullOrEmpty(p_objAboutParams.Year) ? SysUtil.Year : p_objAboutParams.Year;
            AddText(p_objAboutParams.IsReseller ? "© " + year : "© " + year + " " + p_objAboutParams.CompanyName);
            if (!p_objAboutParams.IsReseller)
                AddLink(p_objAboutParams.ProductWebSite);
            AddLink(p_objAboutParams.Resource_ContactSupport);
            AddLink(p_objAboutParams.Resource_PrinoVexBlog);
            AddLink(p_objAboutParams.Resource_PrinoVexFAQs);
            AddLink(p_objAboutParams.Resource_PrinoVexTicket);
            if (!string.IsNullOrEmpty(p_objAboutParams.Resource_PrinoVexWarning))
                AddText(p_objAboutParams.Resource_PrinoVexWarning);
        }
        #endregion

        #region AddText and AddLink Methods
        private void AddText(string p_text)
        {
            tblBody.Controls.Add(new SysFramework.Tools.SysLabel.SysLabel { Text = p_text, AutoSize = true, MaximumSize = new Size(330, 0) });
        }

        private void AddLink(string p_link)
        {
            if (string.IsNullOrEmpty(p_link))
                return;
            LinkLabel lnkLink = new LinkLabel { Text = p_link, AutoSize = true };
            lnkLink.LinkClicked += (sender, e) => Process.Start(Convert.ToString(e.Link.LinkData));
            lnkLink.Links[0].LinkData = p_link;
            tblBody.Controls.Add(lnkLink);
        }
        #endregion
    }
}
