namespace SelraDor.WindowsForm
{
    partial class FrmFsExport
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        internal System.Windows.Forms.Label lblNopLastRow;
        internal System.Windows.Forms.Button btnOK;
        internal System.Windows.Forms.Label lblFsField;
        internal System.Windows.Forms.Button btnDown;
        internal System.Windows.Forms.Button btnUp;
        internal System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.DataGridView grdFsField;
        private System.Windows.Forms.CheckBox chkNoDispSheet;
        private System.Windows.Forms.ListBox lstRevitField;
        internal System.Windows.Forms.Button btnRemove;
        internal System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.GroupBox gboFsProperty;
        internal System.Windows.Forms.Label lblRevitField;
        internal System.Windows.Forms.Button btnTmpImport;
        internal System.Windows.Forms.Button btnTmpExport;
        internal System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.SaveFileDialog saveFileDlg;
        private System.Windows.Forms.OpenFileDialog openFileDlg;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOutputName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colParamName;


        /// <summary>
        /// 使用中のすべてのリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblNopLastRow = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblFsField = new System.Windows.Forms.Label();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.grdFsField = new System.Windows.Forms.DataGridView();
            this.chkNoDispSheet = new System.Windows.Forms.CheckBox();
            this.lstRevitField = new System.Windows.Forms.ListBox();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.gboFsProperty = new System.Windows.Forms.GroupBox();
            this.lblRevitField = new System.Windows.Forms.Label();
            this.btnTmpImport = new System.Windows.Forms.Button();
            this.btnTmpExport = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.saveFileDlg = new System.Windows.Forms.SaveFileDialog();
            this.openFileDlg = new System.Windows.Forms.OpenFileDialog();
            this.colOutputName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colParamName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grdFsField)).BeginInit();
            this.gboFsProperty.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblNopLastRow
            // 
            this.lblNopLastRow.AutoSize = true;
            this.lblNopLastRow.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblNopLastRow.Location = new System.Drawing.Point(297, 238);
            this.lblNopLastRow.Name = "lblNopLastRow";
            this.lblNopLastRow.Size = new System.Drawing.Size(201, 12);
            this.lblNopLastRow.TabIndex = 10;
            this.lblNopLastRow.Text = "※最終空白行（*印行）は出力されません";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(584, 310);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "仕上表出力(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblFsField
            // 
            this.lblFsField.AutoSize = true;
            this.lblFsField.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblFsField.Location = new System.Drawing.Point(297, 18);
            this.lblFsField.Name = "lblFsField";
            this.lblFsField.Size = new System.Drawing.Size(152, 12);
            this.lblFsField.TabIndex = 8;
            this.lblFsField.Text = "仕上表に出力するフィールド(&F)";
            // 
            // btnDown
            // 
            this.btnDown.Location = new System.Drawing.Point(669, 256);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(100, 23);
            this.btnDown.TabIndex = 13;
            this.btnDown.Text = "下へ移動(&D)";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            this.btnUp.Location = new System.Drawing.Point(563, 256);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(100, 23);
            this.btnUp.TabIndex = 12;
            this.btnUp.Text = "上へ移動(&U)";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(299, 256);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(100, 23);
            this.btnDel.TabIndex = 11;
            this.btnDel.Text = "削除(&T)";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // grdFsField
            // 
            this.grdFsField.AllowUserToOrderColumns = true;
            this.grdFsField.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.grdFsField.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdFsField.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colOutputName,
            this.colParamName});
            this.grdFsField.Location = new System.Drawing.Point(299, 35);
            this.grdFsField.Name = "grdFsField";
            this.grdFsField.RowTemplate.Height = 21;
            this.grdFsField.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdFsField.Size = new System.Drawing.Size(470, 198);
            this.grdFsField.TabIndex = 9;
            this.grdFsField.SelectionChanged += new System.EventHandler(this.grdFsField_SelectionChanged);
            this.grdFsField.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.grdFsField_UserAddedRow);
            // 
            // chkNoDispSheet
            // 
            this.chkNoDispSheet.AutoSize = true;
            this.chkNoDispSheet.Location = new System.Drawing.Point(12, 314);
            this.chkNoDispSheet.Name = "chkNoDispSheet";
            this.chkNoDispSheet.Size = new System.Drawing.Size(207, 16);
            this.chkNoDispSheet.TabIndex = 14;
            this.chkNoDispSheet.Text = "Excelでプロパティシートを非表示にする";
            this.chkNoDispSheet.UseVisualStyleBackColor = true;
            // 
            // lstRevitField
            // 
            this.lstRevitField.FormattingEnabled = true;
            this.lstRevitField.ItemHeight = 12;
            this.lstRevitField.Location = new System.Drawing.Point(10, 35);
            this.lstRevitField.Name = "lstRevitField";
            this.lstRevitField.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstRevitField.Size = new System.Drawing.Size(177, 244);
            this.lstRevitField.TabIndex = 5;
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(193, 64);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(100, 23);
            this.btnRemove.TabIndex = 7;
            this.btnRemove.Text = "<-- 除去(&R)";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(193, 35);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(100, 23);
            this.btnAdd.TabIndex = 6;
            this.btnAdd.Text = "追加(&A) -->";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // gboFsProperty
            // 
            this.gboFsProperty.Controls.Add(this.lblNopLastRow);
            this.gboFsProperty.Controls.Add(this.lblFsField);
            this.gboFsProperty.Controls.Add(this.btnDown);
            this.gboFsProperty.Controls.Add(this.btnUp);
            this.gboFsProperty.Controls.Add(this.btnDel);
            this.gboFsProperty.Controls.Add(this.btnRemove);
            this.gboFsProperty.Controls.Add(this.grdFsField);
            this.gboFsProperty.Controls.Add(this.lstRevitField);
            this.gboFsProperty.Controls.Add(this.btnAdd);
            this.gboFsProperty.Controls.Add(this.lblRevitField);
            this.gboFsProperty.Location = new System.Drawing.Point(11, 11);
            this.gboFsProperty.Name = "gboFsProperty";
            this.gboFsProperty.Size = new System.Drawing.Size(779, 293);
            this.gboFsProperty.TabIndex = 3;
            this.gboFsProperty.TabStop = false;
            this.gboFsProperty.Text = "仕上表プロパティ";
            // 
            // lblRevitField
            // 
            this.lblRevitField.AutoSize = true;
            this.lblRevitField.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblRevitField.Location = new System.Drawing.Point(8, 18);
            this.lblRevitField.Name = "lblRevitField";
            this.lblRevitField.Size = new System.Drawing.Size(160, 12);
            this.lblRevitField.TabIndex = 4;
            this.lblRevitField.Text = "使用可能なRevitのフィールド(&V)";
            // 
            // btnTmpImport
            // 
            this.btnTmpImport.Location = new System.Drawing.Point(310, 310);
            this.btnTmpImport.Name = "btnTmpImport";
            this.btnTmpImport.Size = new System.Drawing.Size(131, 23);
            this.btnTmpImport.TabIndex = 15;
            this.btnTmpImport.Text = "出力ﾌｨｰﾙﾄﾞ読込(&I)";
            this.btnTmpImport.UseVisualStyleBackColor = true;
            this.btnTmpImport.Click += new System.EventHandler(this.btnTmpImport_Click);
            // 
            // btnTmpExport
            // 
            this.btnTmpExport.Location = new System.Drawing.Point(447, 310);
            this.btnTmpExport.Name = "btnTmpExport";
            this.btnTmpExport.Size = new System.Drawing.Size(131, 23);
            this.btnTmpExport.TabIndex = 16;
            this.btnTmpExport.Text = "出力ﾌｨｰﾙﾄﾞ保存(&E)";
            this.btnTmpExport.UseVisualStyleBackColor = true;
            this.btnTmpExport.Click += new System.EventHandler(this.btnTmpExport_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(690, 310);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "キャンセル(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // saveFileDlg
            // 
            this.saveFileDlg.DefaultExt = "xlsx";
            this.saveFileDlg.FileName = "仕上表";
            this.saveFileDlg.Filter = "Excelブック(*.xlsx)|*.xlsx|すべてのファイル(*.*)|*.*";
            this.saveFileDlg.Title = "仕上表出力";
            // 
            // openFileDlg
            // 
            this.openFileDlg.DefaultExt = "csv";
            this.openFileDlg.FileName = "仕上表";
            this.openFileDlg.Filter = "CSV(カンマ区切り)(*.csv)|*.csv|すべてのファイル(*.*)|*.*";
            this.openFileDlg.Title = "出力フィールド読込";
            // 
            // colOutputName
            // 
            this.colOutputName.Frozen = true;
            this.colOutputName.HeaderText = "出力名称";
            this.colOutputName.Name = "colOutputName";
            this.colOutputName.Width = 215;
            // 
            // colParamName
            // 
            this.colParamName.Frozen = true;
            this.colParamName.HeaderText = "Revitのフィールド";
            this.colParamName.Name = "colParamName";
            this.colParamName.ReadOnly = true;
            this.colParamName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colParamName.Width = 215;
            // 
            // FrmFsExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 345);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gboFsProperty);
            this.Controls.Add(this.btnTmpImport);
            this.Controls.Add(this.btnTmpExport);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.chkNoDispSheet);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmFsExport";
            this.ShowIcon = false;
            this.Text = "仕上表出力";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmFsExport_FormClosing);
            this.Load += new System.EventHandler(this.FrmFsExport_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdFsField)).EndInit();
            this.gboFsProperty.ResumeLayout(false);
            this.gboFsProperty.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
