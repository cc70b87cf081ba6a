/*
 * A Panel that can drag its top-level ancestor. When Movable is true, a left-button press records
 * the cursor point inside the panel and finds the outermost parent control once. Each later
 * left-drag move shifts that control by the cursor's distance from the recorded point. It also
 * exposes double buffering, a border colour choice and a curled-edge flag; the last two are only
 * stored here.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace SysFramework.Tools.SysPanel
{
    public class SysPanel : Panel {
        private Control m_parent = null;
        private Point PanelMouseDownLocation;
        private bool isDoubleBuffer = false;
        internal bool m_movable = false;
        public bool f_blnCurvedge=false;
        public enum MyEnum { Default, Black, Red, Blue, Green}
        MyEnum panelBorderColor;
        public bool DoubleBuffer {
            get {
                return isDoubleBuffer;
            }
            set {
                isDoubleBuffer = value;
                // True turns on AllPaintingInWmPaint and OptimizedDoubleBuffer together; false
                // clears both.
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, isDoubleBuffer);
            }
        }
        public bool Movable {
            get {
                return m_movable;
            }
            set {
                m_movable = value;
            }
        }
       

           public SysPanel()
        {
            m_parent = null;
        }
           public MyEnum PanelBorderColor { get => panelBorderColor; set => panelBorderColor = value; }

           [Browsable(true)]
           public bool IsCurledEdge
           {
               get
               {
                   return f_blnCurvedge;
               }
               set
               {
                   f_blnCurvedge = value;
               }
           }

           protected override void OnMouseDown(MouseEventArgs e) {
                base.OnMouseDown(e);
                if(m_movable) {
                    if(m_parent == null)
                        getParentForm(this.Parent);
                        if(e.Button == MouseButtons.Left)
                        PanelMouseDownLocation = e.Location;
                }
            }

        /// <summary>
        /// Climbs Parent links recursively and keeps the first control with no parent; a null start
        /// leaves m_parent as it was.
        /// </summary>
        private void getParentForm(Control p_control) {
            if(p_control != null) {
                if(p_control.Parent == null)
                {
                    m_parent = p_control;
                }
                else
                    getParentForm(p_control.Parent);
            }

        }

        protected override void OnMouseMove(MouseEventArgs e) {
            base.OnMouseMove(e);
            // Example: pressed at (10,5), now at (14,3), so the ancestor moves 4 right and 2 up.
            // The panel moves with it, so the cursor comes back to the grab point.
            if (e.Button == System.Windows.Forms.MouseButtons.Left && m_parent != null && m_movable) {
                m_parent.Left += e.X- PanelMouseDownLocation.X;
                m_parent.Top += e.Y - PanelMouseDownLocation.Y;
           }
           
        }
    }
}
