// Stand-in for the DevExpress WinForms editors and tab control: thin subclasses of the WinForms controls.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class ComboBoxEdit : ComboBox
    {
        public ComboBoxEdit Properties => this;
    }

    public class MRUEdit : ComboBoxEdit { }

    public class CheckEdit : CheckBox { }

    public class TextEdit : TextBox { }

    public class LabelControl : Label { }

    public class PanelControl : Panel { }
}

namespace DevExpress.XtraTab
{
    public class XtraTabControl : TabControl { }

    public class XtraTabPage : TabPage { }
}
