using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace SysFramework.Tools.SysPanel
{
    /// <summary>
    /// This is overridden class for Panel control. Developer can inherit this class to use of their own.
    /// </summary>
    public class MovablePanel : System.Windows.Forms.Panel
    {
        /// <summary>
        /// This is m_parent.
        /// </summary>
        private Control m_parent;

        /// <summary>
        /// This is PanelMouseDownLocation.
        /// </summary>
        private System.Drawing.Point PanelMouseDownLocation;

        //=========================================
        //MyColors for getting panel border color

        public enum MyEnum
        {
            Default,
            Black,
            Red,
            Blue,
            Green
        }
        /// <summary>
        /// This is m_blnDoubleBuffer.
        /// </summary>
        bool isDoubleBuffer;
        /// <summary>
        /// To enable Double Buffering of panel.
        /// </summary>
        public bool DoubleBuffer
        {
            get
            {
                return isDoubleBuffer;
            }
            set
            {
                isDoubleBuffer = value;
                this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, isDoubleBuffer);
            }
        }
        /// <summary>
        /// To enable form movement by dragging the panel.
        /// </summary>
        internal bool m_movable;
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
        public MovablePanel()
        {
            m_parent = null;
        }

        /// <summary>
        /// This is panelBorderColor.
        /// </summary>
        private MyEnum panelBorderColor;

        /// <summary>
        /// This is PanelBorderColor.
        /// </summary>
        public MyEnum PanelBorderColor
        {
            get { return panelBorderColor; }
            set { panelBorderColor = value; }
        }

        /// <summary>
        /// Property to enable or disable curved edge property.
        /// </summary>
        [Browsable(true)]
        public bool IsCurledEdge
        {
            get { return f_blnCurvedge; }
            set { f_blnCurvedge = value; }
        }
        /// <summary>
        /// This is f_blnCurvedge.
        /// </summary>
        public Boolean f_blnCurvedge;


        #region MouseEvents
        /// <summary>
        /// This is OnMouseDown.
        /// </summary>
        /// <param name="e">e.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (m_movable)
            {
                if (m_parent == null)
                    getParentForm(this.Parent);
                if (e.Button == MouseButtons.Left)
                    PanelMouseDownLocation = e.Location;
            }
        }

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
        /// This is OnMouseMove.
        /// </summary>
        /// <param name="e">E.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left && m_parent != null && m_movable)
            {
                //During MouseMove Listen to the X and Y coordinates change and add the difference with the original location of the panel
                //Thus we're converting mouse down drag to panel down drag as we cannot drag the panel directly.
                m_parent.Left += e.X - PanelMouseDownLocation.X;
                m_parent.Top += e.Y - PanelMouseDownLocation.Y;
            }
        }
        #endregion
    }
}
