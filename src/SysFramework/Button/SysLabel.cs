/*
 * A label that, when Movable is true, lets the user drag the top-level control that contains it
 * with the left mouse button. OnMouseDown finds that outermost ancestor once and records where the
 * press landed. OnMouseMove then shifts the ancestor by the pointer's distance from that point.
 */
using System.Windows.Forms;
using System.Drawing;

namespace SysFramework.Tools.SysButton
{
    public class SysLabel : Label {
        private Control m_parent =null;
        private Point PanelMouseDownLocation;
        internal bool m_movable = false;
        
        public bool Movable {
            get {
                return m_movable;
            }
            set {
                m_movable = value;
            }
        }
       
       
        public SysLabel()
        {
         m_parent = null;
        }

       
        protected override void OnMouseMove(MouseEventArgs e) {
            base.OnMouseMove(e);
            // Example: pressed at (10,5) and now at (14,8), the ancestor moves 4 right and 3 down.
            // The label moves with it, so the pointer is back at (10,5) relative to the label and
            // the movement does not build up.
            if (e.Button == System.Windows.Forms.MouseButtons.Left && m_parent != null && m_movable) {
                m_parent.Left += e.X- PanelMouseDownLocation.X;
                m_parent.Top += e.Y - PanelMouseDownLocation.Y;
           }
           
        }
        /// <summary>
        /// Walks the Parent links until one is null and caches that outermost control. Nothing is
        /// set when the label has no parent.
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
        protected override void OnMouseDown(MouseEventArgs e) {
            base.OnMouseDown(e);
            if(m_movable) {
                // The ancestor is looked up only once, so if the label is later moved to another
                // parent, the first ancestor found is kept.
                if(m_parent == null)
                    getParentForm(this.Parent);
                    if(e.Button == MouseButtons.Left)
                        PanelMouseDownLocation = e.Location;
                }
            }


    }
}
