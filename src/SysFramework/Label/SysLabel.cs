using System.Drawing;
using System.Windows.Forms;

namespace SysFramework.Tools.SysLabel
{
    /// <summary>
    /// Label that can drag its top-level control when Movable is set.
    /// </summary>
    public class SysLabel : System.Windows.Forms.Label
    {
        #region Declarations

        /// <summary>
        /// This is m_parent.
        /// </summary>
        private Control m_parent;

        /// <summary>
        /// This is PanelMouseDownLocation.
        /// </summary> 
        private System.Drawing.Point PanelMouseDownLocation;

        /// <summary>
        /// This is m_movable.
        /// </summary>
        internal bool m_movable;
        #endregion
        /// <summary>
        /// To enable form movement by dragging the panel.
        /// </summary>
        public bool Movable
        {
            get
            {
                return m_movable;
            }
            set
            {
                m_movable = value;
            }
        }
        /// <summary>
        /// Constructor for Panel.
        /// </summary>
        public SysLabel()
        {
            m_parent = null;
        }

        #region MouseEvents
        /// <summary>
        /// This is OnMouseMove.
        /// </summary>
        /// <param name="e">E.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // The root is only found on a mouse-down, so moving is skipped until one has happened.
            // The label travels with the root, so the delta is measured against the press point
            // each time. Example: press at (10,5), cursor at (14,5), root Left grows by 4.
            if (e.Button == MouseButtons.Left && m_parent != null && m_movable)
            {
                //During MouseMove Listen to the X and Y coordinates change and add the difference with the original location of the panel
                //Thus we're converting mouse down drag to panel down drag as we cannot drag the panel directly.
                m_parent.Left += e.X - PanelMouseDownLocation.X;
                m_parent.Top += e.Y - PanelMouseDownLocation.Y;
            }
        }

        /// <summary>
        /// Walks up the Parent chain to the topmost control and caches it. A null start leaves
        /// m_parent unchanged.
        /// </summary>
        private void getParentForm(Control p_control)
        {
            if (p_control != null)
            {
                if (p_control.Parent == null)
                {
                    m_parent = p_control;

                }
                else
                    getParentForm(p_control.Parent);
            }
        }
        /// <summary>
        /// This is OnMouseDown.
        /// </summary>
        /// <param name="e">e.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (m_movable)
            {
                // Resolved once and then cached, so a later reparenting still moves the old root.
                if (m_parent == null)
                    getParentForm(this.Parent);
                // Only a left press records the anchor that OnMouseMove measures against.
                if (e.Button == MouseButtons.Left)
                    PanelMouseDownLocation = e.Location;
            }
        }
        #endregion
    }
}
