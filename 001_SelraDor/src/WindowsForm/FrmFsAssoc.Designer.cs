namespace SelraDor.WindowsForm
{
    partial class FrmFsAssoc
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.gboRevitInf = new System.Windows.Forms.GroupBox();
            this.btnZoom = new System.Windows.Forms.Button();
            this.btnZoomUnknown = new System.Windows.Forms.Button();
            this.lblRoom = new System.Windows.Forms.Label();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.grdUnknownRoom = new System.Windows.Forms.DataGridView();
            this.colUnknownFloor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUnknownName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUnknownElmId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblUnknownRoom = new System.Windows.Forms.Label();
            this.grdRoom = new System.Windows.Forms.DataGridView();
            this.colRoomFloor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRoomName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRoomElmId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOK = new System.Windows.Forms.Button();
            this.grdFsInternal = new System.Windows.Forms.DataGridView();
            this.lblFsInternal = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gboRevitInf.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdUnknownRoom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRoom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdFsInternal)).BeginInit();
            this.SuspendLayout();
            // 
            // gboRevitInf
            // 
            this.gboRevitInf.Controls.Add(this.btnZoom);
            this.gboRevitInf.Controls.Add(this.btnZoomUnknown);
            this.gboRevitInf.Controls.Add(this.lblRoom);
            this.gboRevitInf.Controls.Add(this.btnRemove);
            this.gboRevitInf.Controls.Add(this.btnAdd);
            this.gboRevitInf.Controls.Add(this.grdUnknownRoom);
            this.gboRevitInf.Controls.Add(this.lblUnknownRoom);
            this.gboRevitInf.Controls.Add(this.grdRoom);
            this.gboRevitInf.Location = new System.Drawing.Point(14, 289);
            this.gboRevitInf.Name = "gboRevitInf";
            this.gboRevitInf.Size = new System.Drawing.Size(1008, 232);
            this.gboRevitInf.TabIndex = 3;
            this.gboRevitInf.TabStop = false;
            this.gboRevitInf.Text = "カレントプロジェクトの部屋情報";
            // 
            // btnZoom
            // 
            this.btnZoom.Location = new System.Drawing.Point(566, 203);
            this.btnZoom.Name = "btnZoom";
            this.btnZoom.Size = new System.Drawing.Size(156, 23);
            this.btnZoom.TabIndex = 11;
            this.btnZoom.Text = "Revit上で部屋を確認(&G)";
            this.btnZoom.UseVisualStyleBackColor = true;
            this.btnZoom.Click += new System.EventHandler(this.btnZoom_Click);
            // 
            // btnZoomUnknown
            // 
            this.btnZoomUnknown.Location = new System.Drawing.Point(286, 203);
            this.btnZoomUnknown.Name = "btnZoomUnknown";
            this.btnZoomUnknown.Size = new System.Drawing.Size(156, 23);
            this.btnZoomUnknown.TabIndex = 6;
            this.btnZoomUnknown.Text = "Revit上で部屋を確認(&F)";
            this.btnZoomUnknown.UseVisualStyleBackColor = true;
            this.btnZoomUnknown.Click += new System.EventHandler(this.btnZoomUnknown_Click);
            // 
            // lblRoom
            // 
            this.lblRoom.AutoSize = true;
            this.lblRoom.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblRoom.Location = new System.Drawing.Point(564, 15);
            this.lblRoom.Name = "lblRoom";
            this.lblRoom.Size = new System.Drawing.Size(149, 12);
            this.lblRoom.TabIndex = 9;
            this.lblRoom.Text = "関連付けがされている部屋(&M)";
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(448, 61);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(112, 23);
            this.btnRemove.TabIndex = 8;
            this.btnRemove.Text = "<-- 除去(&R)";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(448, 32);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(112, 23);
            this.btnAdd.TabIndex = 7;
            this.btnAdd.Text = "追加(&A) -->";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // grdUnknownRoom
            // 
            this.grdUnknownRoom.AllowUserToAddRows = false;
            this.grdUnknownRoom.AllowUserToDeleteRows = false;
            this.grdUnknownRoom.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdUnknownRoom.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colUnknownFloor,
            this.colUnknownName,
            this.colUnknownElmId});
            this.grdUnknownRoom.Location = new System.Drawing.Point(6, 30);
            this.grdUnknownRoom.Name = "grdUnknownRoom";
            this.grdUnknownRoom.ReadOnly = true;
            this.grdUnknownRoom.RowTemplate.Height = 21;
            this.grdUnknownRoom.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdUnknownRoom.Size = new System.Drawing.Size(436, 167);
            this.grdUnknownRoom.TabIndex = 5;
            // 
            // colUnknownFloor
            // 
            this.colUnknownFloor.Frozen = true;
            this.colUnknownFloor.HeaderText = "階";
            this.colUnknownFloor.Name = "colUnknownFloor";
            this.colUnknownFloor.ReadOnly = true;
            this.colUnknownFloor.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colUnknownFloor.Width = 120;
            // 
            // colUnknownName
            // 
            this.colUnknownName.Frozen = true;
            this.colUnknownName.HeaderText = "名称";
            this.colUnknownName.Name = "colUnknownName";
            this.colUnknownName.ReadOnly = true;
            this.colUnknownName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colUnknownName.Width = 150;
            // 
            // colUnknownElmId
            // 
            this.colUnknownElmId.Frozen = true;
            this.colUnknownElmId.HeaderText = "エレメントID";
            this.colUnknownElmId.Name = "colUnknownElmId";
            this.colUnknownElmId.ReadOnly = true;
            this.colUnknownElmId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colUnknownElmId.Width = 120;
            // 
            // lblUnknownRoom
            // 
            this.lblUnknownRoom.AutoSize = true;
            this.lblUnknownRoom.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblUnknownRoom.Location = new System.Drawing.Point(6, 15);
            this.lblUnknownRoom.Name = "lblUnknownRoom";
            this.lblUnknownRoom.Size = new System.Drawing.Size(159, 12);
            this.lblUnknownRoom.TabIndex = 4;
            this.lblUnknownRoom.Text = "関連付けがされていない部屋(&U)";
            // 
            // grdRoom
            // 
            this.grdRoom.AllowUserToAddRows = false;
            this.grdRoom.AllowUserToDeleteRows = false;
            this.grdRoom.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdRoom.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colRoomFloor,
            this.colRoomName,
            this.colRoomElmId});
            this.grdRoom.Location = new System.Drawing.Point(566, 32);
            this.grdRoom.Name = "grdRoom";
            this.grdRoom.ReadOnly = true;
            this.grdRoom.RowTemplate.Height = 21;
            this.grdRoom.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdRoom.Size = new System.Drawing.Size(436, 165);
            this.grdRoom.TabIndex = 10;
            // 
            // colRoomFloor
            // 
            this.colRoomFloor.Frozen = true;
            this.colRoomFloor.HeaderText = "階";
            this.colRoomFloor.Name = "colRoomFloor";
            this.colRoomFloor.ReadOnly = true;
            this.colRoomFloor.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colRoomFloor.Width = 120;
            // 
            // colRoomName
            // 
            this.colRoomName.Frozen = true;
            this.colRoomName.HeaderText = "名称";
            this.colRoomName.Name = "colRoomName";
            this.colRoomName.ReadOnly = true;
            this.colRoomName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colRoomName.Width = 150;
            // 
            // colRoomElmId
            // 
            this.colRoomElmId.Frozen = true;
            this.colRoomElmId.HeaderText = "エレメントID";
            this.colRoomElmId.Name = "colRoomElmId";
            this.colRoomElmId.ReadOnly = true;
            this.colRoomElmId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colRoomElmId.Width = 120;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(792, 527);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(112, 23);
            this.btnOK.TabIndex = 12;
            this.btnOK.Text = "OK(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // grdFsInternal
            // 
            this.grdFsInternal.AllowUserToAddRows = false;
            this.grdFsInternal.AllowUserToDeleteRows = false;
            this.grdFsInternal.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdFsInternal.Location = new System.Drawing.Point(14, 22);
            this.grdFsInternal.MultiSelect = false;
            this.grdFsInternal.Name = "grdFsInternal";
            this.grdFsInternal.ReadOnly = true;
            this.grdFsInternal.RowTemplate.Height = 21;
            this.grdFsInternal.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdFsInternal.Size = new System.Drawing.Size(1008, 261);
            this.grdFsInternal.TabIndex = 2;
            this.grdFsInternal.CurrentCellChanged += new System.EventHandler(this.grdFsInternal_CurrentCellChanged);
            // 
            // lblFsInternal
            // 
            this.lblFsInternal.AutoSize = true;
            this.lblFsInternal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblFsInternal.Location = new System.Drawing.Point(12, 7);
            this.lblFsInternal.Name = "lblFsInternal";
            this.lblFsInternal.Size = new System.Drawing.Size(161, 12);
            this.lblFsInternal.TabIndex = 1;
            this.lblFsInternal.Text = "仕上表から読込んだ部屋情報(&I)";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(910, 527);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(112, 23);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "キャンセル(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmFsAssoc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1034, 562);
            this.Controls.Add(this.gboRevitInf);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grdFsInternal);
            this.Controls.Add(this.lblFsInternal);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmFsAssoc";
            this.ShowIcon = false;
            this.Text = "データ関連付け";
            this.Load += new System.EventHandler(this.FrmFsAssoc_Load);
            this.gboRevitInf.ResumeLayout(false);
            this.gboRevitInf.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdUnknownRoom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRoom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdFsInternal)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gboRevitInf;
        internal System.Windows.Forms.Button btnZoom;
        internal System.Windows.Forms.Button btnZoomUnknown;
        internal System.Windows.Forms.Label lblRoom;
        internal System.Windows.Forms.Button btnRemove;
        internal System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.DataGridView grdUnknownRoom;
        internal System.Windows.Forms.Label lblUnknownRoom;
        private System.Windows.Forms.DataGridView grdRoom;
        internal System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.DataGridView grdFsInternal;
        internal System.Windows.Forms.Label lblFsInternal;
        internal System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUnknownFloor;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUnknownName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUnknownElmId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRoomFloor;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRoomName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRoomElmId;
    }
}
