using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

namespace MamClient2.ConditionPart
{
    partial class LayoutView
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.labelSetting = new LabelControl();
            this.comboSettingName = new ComboBoxEdit();
            this.btnSave = new Button();
            this.btnDelete = new Button();
            this.btnClear = new Button();
            this.labelFullText = new LabelControl();
            this.mruFullText = new MRUEdit();
            this.comboPinyin = new ComboBoxEdit();
            this.checkAttachment = new CheckEdit();
            this.textAttachment = new TextEdit();
            this.labelOpType = new LabelControl();
            this.comboOpType = new ComboBoxEdit();
            this.labelState = new LabelControl();
            this.comboState = new ComboBoxEdit();
            this.checkVSNet = new CheckEdit();
            this.comboVSNetItem = new ComboBoxEdit();
            this.textVSNetContent = new TextEdit();
            this.labelPattern = new LabelControl();
            this.comboPattern = new ComboBoxEdit();
            this.tabControl = new XtraTabControl();
            this.tabPageMaterial = new XtraTabPage();
            this.checkSubfolder = new CheckEdit();
            this.btnSearch = new Button();
            this.SuspendLayout();
            this.labelSetting.Location = new Point(8, 11);
            this.labelSetting.AutoSize = true;
            this.labelSetting.Text = "Preset";
            this.comboSettingName.Location = new Point(80, 8);
            this.comboSettingName.Size = new Size(180, 21);
            this.btnSave.Location = new Point(266, 7);
            this.btnSave.Size = new Size(62, 23);
            this.btnSave.Text = "Save";
            this.btnDelete.Location = new Point(332, 7);
            this.btnDelete.Size = new Size(62, 23);
            this.btnDelete.Text = "Delete";
            this.btnClear.Location = new Point(398, 7);
            this.btnClear.Size = new Size(62, 23);
            this.btnClear.Text = "Clear";
            this.labelFullText.Location = new Point(8, 41);
            this.labelFullText.AutoSize = true;
            this.labelFullText.Text = "Full text";
            this.mruFullText.Location = new Point(80, 38);
            this.mruFullText.Size = new Size(180, 21);
            this.comboPinyin.Location = new Point(266, 38);
            this.comboPinyin.Size = new Size(128, 21);
            this.comboPinyin.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboPinyin.Properties.Items.AddRange(new object[] { "Chinese", "Pinyin", "Accented pinyin" });
            this.checkAttachment.Location = new Point(8, 66);
            this.checkAttachment.Size = new Size(140, 24);
            this.checkAttachment.Text = "Has attachment";
            this.textAttachment.Location = new Point(150, 68);
            this.textAttachment.Size = new Size(180, 21);
            this.labelOpType.Location = new Point(8, 101);
            this.labelOpType.AutoSize = true;
            this.labelOpType.Text = "Operation";
            this.comboOpType.Location = new Point(80, 98);
            this.comboOpType.Size = new Size(180, 21);
            this.comboOpType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.labelState.Location = new Point(8, 131);
            this.labelState.AutoSize = true;
            this.labelState.Text = "State";
            this.comboState.Location = new Point(80, 128);
            this.comboState.Size = new Size(180, 21);
            this.comboState.DropDownStyle = ComboBoxStyle.DropDownList;
            this.checkVSNet.Location = new Point(8, 156);
            this.checkVSNet.Size = new Size(70, 24);
            this.checkVSNet.Text = "VSNet";
            this.comboVSNetItem.Location = new Point(80, 158);
            this.comboVSNetItem.Size = new Size(120, 21);
            this.textVSNetContent.Location = new Point(206, 158);
            this.textVSNetContent.Size = new Size(188, 21);
            this.labelPattern.Location = new Point(8, 191);
            this.labelPattern.AutoSize = true;
            this.labelPattern.Text = "Pattern";
            this.comboPattern.Location = new Point(80, 188);
            this.comboPattern.Size = new Size(180, 21);
            this.comboPattern.DropDownStyle = ComboBoxStyle.DropDownList;
            this.tabControl.Location = new Point(8, 218);
            this.tabControl.Size = new Size(452, 200);
            this.tabControl.TabPages.Add(this.tabPageMaterial);
            this.tabPageMaterial.Text = "Material";
            this.checkSubfolder.Location = new Point(8, 426);
            this.checkSubfolder.Size = new Size(160, 24);
            this.checkSubfolder.Text = "Include subfolders";
            this.btnSearch.Location = new Point(380, 426);
            this.btnSearch.Size = new Size(80, 23);
            this.btnSearch.Text = "Search";
            this.Controls.AddRange(new Control[]
            {
                this.labelSetting, this.comboSettingName, this.btnSave, this.btnDelete, this.btnClear,
                this.labelFullText, this.mruFullText, this.comboPinyin, this.checkAttachment,
                this.textAttachment, this.labelOpType, this.comboOpType, this.labelState, this.comboState,
                this.checkVSNet, this.comboVSNetItem, this.textVSNetContent, this.labelPattern,
                this.comboPattern, this.tabControl, this.checkSubfolder, this.btnSearch
            });
            this.Size = new Size(470, 460);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal LabelControl labelSetting;
        internal ComboBoxEdit comboSettingName;
        internal Button btnSave;
        internal Button btnDelete;
        internal Button btnClear;
        internal LabelControl labelFullText;
        internal MRUEdit mruFullText;
        internal ComboBoxEdit comboPinyin;
        internal CheckEdit checkAttachment;
        internal TextEdit textAttachment;
        internal LabelControl labelOpType;
        internal ComboBoxEdit comboOpType;
        internal LabelControl labelState;
        internal ComboBoxEdit comboState;
        internal CheckEdit checkVSNet;
        internal ComboBoxEdit comboVSNetItem;
        internal TextEdit textVSNetContent;
        internal LabelControl labelPattern;
        internal ComboBoxEdit comboPattern;
        internal XtraTabControl tabControl;
        internal XtraTabPage tabPageMaterial;
        internal CheckEdit checkSubfolder;
        internal Button btnSearch;
    }
}
