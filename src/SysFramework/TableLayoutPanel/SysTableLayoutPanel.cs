using System.Windows.Forms;

namespace SysFramework.Tools.SysTableLayout
{
    /// <summary>
    /// A TableLayoutPanel subclass that adds no members of its own.
    /// </summary>
    public class SysTableLayoutPanel : TableLayoutPanel
    {
    }
}
