using System.Windows.Forms;

namespace VelriTro.Controls
{
    public partial class ConfigModuleTextControl : UserControl
    {
    }
}
