namespace MamClient2.ConditionPart
{
    partial class LayoutView
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.labelSetting = new DevExpress.XtraEditors.LabelControl();
            this.comboSettingName = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.labelFullText = new DevExpress.XtraEditors.LabelControl();
            this.mruFullText = new DevExpress.XtraEditors.MRUEdit();
            this.comboPinyin = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checkAttachment = new DevExpress.XtraEditors.CheckEdit();
            this.textAttachment = new DevExpress.XtraEditors.TextEdit();
            this.labelOpType = new DevExpress.XtraEditors.LabelControl();
            this.comboOpType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelState = new DevExpress.XtraEditors.LabelControl();
            this.comboState = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checkVSNet = new DevExpress.XtraEditors.CheckEdit();
            this.comboVSNetItem = new DevExpress.XtraEditors.ComboBoxEdit();
            this.textVSNetContent = new DevExpress.XtraEditors.TextEdit();
            this.labelPattern = new DevExpress.XtraEditors.LabelControl();
            this.comboPattern = new DevExpress.XtraEditors.ComboBoxEdit();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageMaterial = new DevExpress.XtraTab.XtraTabPage();
            this.checkSubfolder = new DevExpress.XtraEditors.CheckEdit();
            this.btnSearch = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.labelSetting.Location = new System.Drawing.Point(8, 11);
            this.labelSetting.AutoSize = true;
            this.labelSetting.Text = "Preset";
            this.comboSettingName.Location = new System.Drawing.Point(80, 8);
            this.comboSettingName.Size = new System.Drawing.Size(180, 21);
            this.btnSave.Location = new System.Drawing.Point(266, 7);
            this.btnSave.Size = new System.Drawing.Size(62, 23);
            this.btnSave.Text = "Save";
            this.btnDelete.Location = new System.Drawing.Point(332, 7);
            this.btnDelete.Size = new System.Drawing.Size(62, 23);
            this.btnDelete.Text = "Delete";
            this.btnClear.Location = new System.Drawing.Point(398, 7);
            this.btnClear.Size = new System.Drawing.Size(62, 23);
            this.btnClear.Text = "Clear";
            this.labelFullText.Location = new System.Drawing.Point(8, 41);
            this.labelFullText.AutoSize = true;
            this.labelFullText.Text = "Full text";
            this.mruFullText.Location = new System.Drawing.Point(80, 38);
            this.mruFullText.Size = new System.Drawing.Size(180, 21);
            this.comboPinyin.Location = new System.Drawing.Point(266, 38);
            this.comboPinyin.Size = new System.Drawing.Size(128, 21);
            this.comboPinyin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPinyin.Properties.Items.AddRange(new object[] { "Chinese", "Pinyin", "Accented pinyin" });
            this.checkAttachment.Location = new System.Drawing.Point(8, 66);
            this.checkAttachment.Size = new System.Drawing.Size(140, 24);
            this.checkAttachment.Text = "Has attachment";
            this.textAttachment.Location = new System.Drawing.Point(150, 68);
            this.textAttachment.Size = new System.Drawing.Size(180, 21);
            this.labelOpType.Location = new System.Drawing.Point(8, 101);
            this.labelOpType.AutoSize = true;
            this.labelOpType.Text = "Operation";
            this.comboOpType.Location = new System.Drawing.Point(80, 98);
            this.comboOpType.Size = new System.Drawing.Size(180, 21);
            this.comboOpType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.labelState.Location = new System.Drawing.Point(8, 131);
            this.labelState.AutoSize = true;
            this.labelState.Text = "State";
            this.comboState.Location = new System.Drawing.Point(80, 128);
            this.comboState.Size = new System.Drawing.Size(180, 21);
            this.comboState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.checkVSNet.Location = new System.Drawing.Point(8, 156);
            this.checkVSNet.Size = new System.Drawing.Size(70, 24);
            this.checkVSNet.Text = "VSNet";
            this.comboVSNetItem.Location = new System.Drawing.Point(80, 158);
            this.comboVSNetItem.Size = new System.Drawing.Size(120, 21);
            this.textVSNetContent.Location = new System.Drawing.Point(206, 158);
            this.textVSNetContent.Size = new System.Drawing.Size(188, 21);
            this.labelPattern.Location = new System.Drawing.Point(8, 191);
            this.labelPattern.AutoSize = true;
            this.labelPattern.Text = "Pattern";
            this.comboPattern.Location = new System.Drawing.Point(80, 188);
            this.comboPattern.Size = new System.Drawing.Size(180, 21);
            this.comboPattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tabControl.Location = new System.Drawing.Point(8, 218);
            this.tabControl.Size = new System.Drawing.Size(452, 200);
            this.tabControl.TabPages.Add(this.tabPageMaterial);
            this.tabPageMaterial.Text = "Material";
            this.checkSubfolder.Location = new System.Drawing.Point(8, 426);
            this.checkSubfolder.Size = new System.Drawing.Size(160, 24);
            this.checkSubfolder.Text = "Include subfolders";
            this.btnSearch.Location = new System.Drawing.Point(380, 426);
            this.btnSearch.Size = new System.Drawing.Size(80, 23);
            this.btnSearch.Text = "Search";
            this.Controls.Add(this.labelSetting);
            this.Controls.Add(this.comboSettingName);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.labelFullText);
            this.Controls.Add(this.mruFullText);
            this.Controls.Add(this.comboPinyin);
            this.Controls.Add(this.checkAttachment);
            this.Controls.Add(this.textAttachment);
            this.Controls.Add(this.labelOpType);
            this.Controls.Add(this.comboOpType);
            this.Controls.Add(this.labelState);
            this.Controls.Add(this.comboState);
            this.Controls.Add(this.checkVSNet);
            this.Controls.Add(this.comboVSNetItem);
            this.Controls.Add(this.textVSNetContent);
            this.Controls.Add(this.labelPattern);
            this.Controls.Add(this.comboPattern);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.checkSubfolder);
            this.Controls.Add(this.btnSearch);
            this.Size = new System.Drawing.Size(470, 460);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal DevExpress.XtraEditors.LabelControl labelSetting;
        internal DevExpress.XtraEditors.ComboBoxEdit comboSettingName;
        internal System.Windows.Forms.Button btnSave;
        internal System.Windows.Forms.Button btnDelete;
        internal System.Windows.Forms.Button btnClear;
        internal DevExpress.XtraEditors.LabelControl labelFullText;
        internal DevExpress.XtraEditors.MRUEdit mruFullText;
        internal DevExpress.XtraEditors.ComboBoxEdit comboPinyin;
        internal DevExpress.XtraEditors.CheckEdit checkAttachment;
        internal DevExpress.XtraEditors.TextEdit textAttachment;
        internal DevExpress.XtraEditors.LabelControl labelOpType;
        internal DevExpress.XtraEditors.ComboBoxEdit comboOpType;
        internal DevExpress.XtraEditors.LabelControl labelState;
        internal DevExpress.XtraEditors.ComboBoxEdit comboState;
        internal DevExpress.XtraEditors.CheckEdit checkVSNet;
        internal DevExpress.XtraEditors.ComboBoxEdit comboVSNetItem;
        internal DevExpress.XtraEditors.TextEdit textVSNetContent;
        internal DevExpress.XtraEditors.LabelControl labelPattern;
        internal DevExpress.XtraEditors.ComboBoxEdit comboPattern;
        internal DevExpress.XtraTab.XtraTabControl tabControl;
        internal DevExpress.XtraTab.XtraTabPage tabPageMaterial;
        internal DevExpress.XtraEditors.CheckEdit checkSubfolder;
        internal System.Windows.Forms.Button btnSearch;
    }
}
