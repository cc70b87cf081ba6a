using System.Windows.Forms;

namespace SysFramework.Tools.SysMenuStrip
{
    /// <summary>
    /// SysMenuStrip Class Take care about all the common properties.
    /// </summary>
    public class SysMenuStrip : MenuStrip
    {
    }
}
