namespace MOM
{
    partial class frmMOMPointsAdd
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMOMPointsAdd));
            this.lblItemType = new System.Windows.Forms.Label();
            this.cmbItemType = new System.Windows.Forms.ComboBox();
            this.lblHeader = new System.Windows.Forms.Label();
            this.txtHeader = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.lblActionRequired = new System.Windows.Forms.Label();
            this.txtActionRequired = new System.Windows.Forms.TextBox();
            this.lblActionType = new System.Windows.Forms.Label();
            this.cmbActionType = new System.Windows.Forms.ComboBox();
            this.lblTargetDate = new System.Windows.Forms.Label();
            this.dtpTargetDate = new System.Windows.Forms.DateTimePicker();
            this.lblActionRule = new System.Windows.Forms.Label();
            this.cmbActionRule = new System.Windows.Forms.ComboBox();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.lblActionees = new System.Windows.Forms.Label();
            this.lstActionees = new System.Windows.Forms.ListBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblItemType
            // 
            resources.ApplyResources(this.lblItemType, "lblItemType");
            this.lblItemType.Location = new System.Drawing.Point(12, 15);
            this.lblItemType.Name = "lblItemType";
            this.lblItemType.Size = new System.Drawing.Size(110, 20);
            // 
            // cmbItemType
            // 
            this.cmbItemType.Location = new System.Drawing.Point(130, 12);
            this.cmbItemType.Name = "cmbItemType";
            this.cmbItemType.Size = new System.Drawing.Size(180, 21);
            this.cmbItemType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbItemType.Items.AddRange(new object[] {
            "Action Item",
            "Information"});
            this.cmbItemType.SelectedIndexChanged += new System.EventHandler(this.cmbItemType_SelectedIndexChanged);
            // 
            // lblHeader
            // 
            resources.ApplyResources(this.lblHeader, "lblHeader");
            this.lblHeader.Location = new System.Drawing.Point(12, 45);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(110, 20);
            // 
            // txtHeader
            // 
            this.txtHeader.Location = new System.Drawing.Point(130, 42);
            this.txtHeader.Name = "txtHeader";
            this.txtHeader.Size = new System.Drawing.Size(410, 20);
            this.txtHeader.MaxLength = 31;
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Location = new System.Drawing.Point(12, 75);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(110, 20);
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(130, 72);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(410, 70);
            this.txtDescription.Multiline = true;
            this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // lblActionRequired
            // 
            resources.ApplyResources(this.lblActionRequired, "lblActionRequired");
            this.lblActionRequired.Location = new System.Drawing.Point(12, 152);
            this.lblActionRequired.Name = "lblActionRequired";
            this.lblActionRequired.Size = new System.Drawing.Size(110, 20);
            // 
            // txtActionRequired
            // 
            this.txtActionRequired.Location = new System.Drawing.Point(130, 149);
            this.txtActionRequired.Name = "txtActionRequired";
            this.txtActionRequired.Size = new System.Drawing.Size(410, 60);
            this.txtActionRequired.Multiline = true;
            this.txtActionRequired.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // lblActionType
            // 
            resources.ApplyResources(this.lblActionType, "lblActionType");
            this.lblActionType.Location = new System.Drawing.Point(12, 219);
            this.lblActionType.Name = "lblActionType";
            this.lblActionType.Size = new System.Drawing.Size(110, 20);
            // 
            // cmbActionType
            // 
            this.cmbActionType.Location = new System.Drawing.Point(130, 216);
            this.cmbActionType.Name = "cmbActionType";
            this.cmbActionType.Size = new System.Drawing.Size(180, 21);
            this.cmbActionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblTargetDate
            // 
            resources.ApplyResources(this.lblTargetDate, "lblTargetDate");
            this.lblTargetDate.Location = new System.Drawing.Point(320, 219);
            this.lblTargetDate.Name = "lblTargetDate";
            this.lblTargetDate.Size = new System.Drawing.Size(75, 20);
            // 
            // dtpTargetDate
            // 
            this.dtpTargetDate.Location = new System.Drawing.Point(400, 216);
            this.dtpTargetDate.Name = "dtpTargetDate";
            this.dtpTargetDate.Size = new System.Drawing.Size(140, 20);
            // 
            // lblActionRule
            // 
            resources.ApplyResources(this.lblActionRule, "lblActionRule");
            this.lblActionRule.Location = new System.Drawing.Point(12, 249);
            this.lblActionRule.Name = "lblActionRule";
            this.lblActionRule.Size = new System.Drawing.Size(110, 20);
            // 
            // cmbActionRule
            // 
            this.cmbActionRule.Location = new System.Drawing.Point(130, 246);
            this.cmbActionRule.Name = "cmbActionRule";
            this.cmbActionRule.Size = new System.Drawing.Size(180, 21);
            this.cmbActionRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbActionRule.Items.AddRange(new object[] {
            "Closure by any",
            "Closure by all"});
            // 
            // lblRemarks
            // 
            resources.ApplyResources(this.lblRemarks, "lblRemarks");
            this.lblRemarks.Location = new System.Drawing.Point(12, 279);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(110, 20);
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(130, 276);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(410, 50);
            this.txtRemarks.Multiline = true;
            this.txtRemarks.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // lblActionees
            // 
            resources.ApplyResources(this.lblActionees, "lblActionees");
            this.lblActionees.Location = new System.Drawing.Point(12, 336);
            this.lblActionees.Name = "lblActionees";
            this.lblActionees.Size = new System.Drawing.Size(110, 20);
            // 
            // lstActionees
            // 
            this.lstActionees.Location = new System.Drawing.Point(130, 333);
            this.lstActionees.Name = "lstActionees";
            this.lstActionees.Size = new System.Drawing.Size(320, 108);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Location = new System.Drawing.Point(460, 333);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(80, 25);
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Location = new System.Drawing.Point(460, 364);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(80, 25);
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Location = new System.Drawing.Point(370, 455);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(80, 25);
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Location = new System.Drawing.Point(460, 455);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 25);
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmMOMPointsAdd
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(556, 492);
            this.Controls.Add(this.lblItemType);
            this.Controls.Add(this.cmbItemType);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.txtHeader);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.lblActionRequired);
            this.Controls.Add(this.txtActionRequired);
            this.Controls.Add(this.lblActionType);
            this.Controls.Add(this.cmbActionType);
            this.Controls.Add(this.lblTargetDate);
            this.Controls.Add(this.dtpTargetDate);
            this.Controls.Add(this.lblActionRule);
            this.Controls.Add(this.cmbActionRule);
            this.Controls.Add(this.lblRemarks);
            this.Controls.Add(this.txtRemarks);
            this.Controls.Add(this.lblActionees);
            this.Controls.Add(this.lstActionees);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMOMPointsAdd";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.frmMOMPointsAdd_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblItemType;
        private System.Windows.Forms.ComboBox cmbItemType;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.TextBox txtHeader;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Label lblActionRequired;
        private System.Windows.Forms.TextBox txtActionRequired;
        private System.Windows.Forms.Label lblActionType;
        private System.Windows.Forms.ComboBox cmbActionType;
        private System.Windows.Forms.Label lblTargetDate;
        private System.Windows.Forms.DateTimePicker dtpTargetDate;
        private System.Windows.Forms.Label lblActionRule;
        private System.Windows.Forms.ComboBox cmbActionRule;
        private System.Windows.Forms.Label lblRemarks;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.Label lblActionees;
        private System.Windows.Forms.ListBox lstActionees;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
    }
}
