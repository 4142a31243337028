namespace Library.UserControls
{
    partial class ucSearchPanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ugbSearch = new Infragistics.Win.Misc.UltraGroupBox();
            this.cboSearchField = new Library.Components.StyledUltraCombo();
            this.cboSearchType = new Library.Components.StyledUltraCombo();
            this.txtSearchText = new System.Windows.Forms.TextBox();
            this.cboResults = new Library.Components.StyledUltraCombo();
            this.lblResults = new Library.Components.StyledLabel();
            this.chkVoid = new System.Windows.Forms.CheckBox();
            this.chkPending = new System.Windows.Forms.CheckBox();
            this.chkPaid = new System.Windows.Forms.CheckBox();
            this.cmdReset = new System.Windows.Forms.Button();
            this.cmdSearch = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.ugbSearch)).BeginInit();
            this.ugbSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboSearchField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSearchType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboResults)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdSearch
            // 
            this.cmdSearch.Click += new System.EventHandler(this.CmdSearchOnClick);
            this.cmdSearch.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdSearch.Location = new System.Drawing.Point(8, 158);
            this.cmdSearch.Name = "cmdSearch";
            this.cmdSearch.Size = new System.Drawing.Size(86, 41);
            this.cmdSearch.TabIndex = 10;
            this.cmdSearch.Text = "Search";
            this.cmdSearch.UseVisualStyleBackColor = true;
            // 
            // cmdReset
            // 
            this.cmdReset.Click += new System.EventHandler(this.CmdResetOnClick);
            this.cmdReset.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdReset.Location = new System.Drawing.Point(130, 158);
            this.cmdReset.Name = "cmdReset";
            this.cmdReset.Size = new System.Drawing.Size(86, 41);
            this.cmdReset.TabIndex = 9;
            this.cmdReset.Text = "Reset";
            this.cmdReset.UseVisualStyleBackColor = true;
            // 
            // chkPaid
            // 
            this.chkPaid.AutoSize = true;
            this.chkPaid.Location = new System.Drawing.Point(8, 135);
            this.chkPaid.Name = "chkPaid";
            this.chkPaid.Size = new System.Drawing.Size(51, 17);
            this.chkPaid.TabIndex = 8;
            this.chkPaid.Text = "Paid";
            this.chkPaid.UseVisualStyleBackColor = true;
            // 
            // chkPending
            // 
            this.chkPending.AutoSize = true;
            this.chkPending.Location = new System.Drawing.Point(77, 135);
            this.chkPending.Name = "chkPending";
            this.chkPending.Size = new System.Drawing.Size(72, 17);
            this.chkPending.TabIndex = 7;
            this.chkPending.Text = "Pending";
            this.chkPending.UseVisualStyleBackColor = true;
            // 
            // chkVoid
            // 
            this.chkVoid.AutoSize = true;
            this.chkVoid.Location = new System.Drawing.Point(158, 135);
            this.chkVoid.Name = "chkVoid";
            this.chkVoid.Size = new System.Drawing.Size(65, 17);
            this.chkVoid.TabIndex = 6;
            this.chkVoid.Text = "Voided";
            this.chkVoid.UseVisualStyleBackColor = true;
            // 
            // lblResults
            // 
            this.lblResults.Location = new System.Drawing.Point(74, 110);
            this.lblResults.Name = "lblResults";
            this.lblResults.Size = new System.Drawing.Size(122, 16);
            this.lblResults.TabIndex = 5;
            this.lblResults.Text = "Results at a Time";
            // 
            // cboResults
            // 
            this.cboResults.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.CboResultsOnInitializeLayout);
            this.cboResults.Location = new System.Drawing.Point(8, 106);
            this.cboResults.Name = "cboResults";
            this.cboResults.Size = new System.Drawing.Size(62, 23);
            this.cboResults.TabIndex = 4;
            // 
            // txtSearchText
            // 
            this.txtSearchText.BackColor = System.Drawing.Color.White;
            this.txtSearchText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSearchText.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSearchText.Location = new System.Drawing.Point(8, 77);
            this.txtSearchText.Name = "txtSearchText";
            this.txtSearchText.Size = new System.Drawing.Size(208, 23);
            this.txtSearchText.TabIndex = 3;
            // 
            // cboSearchType
            // 
            this.cboSearchType.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.CboSearchTypeOnInitializeLayout);
            this.cboSearchType.Location = new System.Drawing.Point(8, 48);
            this.cboSearchType.Name = "cboSearchType";
            this.cboSearchType.Size = new System.Drawing.Size(208, 23);
            this.cboSearchType.TabIndex = 2;
            // 
            // cboSearchField
            // 
            this.cboSearchField.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.CboSearchFieldOnInitializeLayout);
            this.cboSearchField.Location = new System.Drawing.Point(8, 19);
            this.cboSearchField.Name = "cboSearchField";
            this.cboSearchField.Size = new System.Drawing.Size(208, 23);
            this.cboSearchField.TabIndex = 1;
            // 
            // ugbSearch
            // 
            this.ugbSearch.Controls.Add(this.cmdSearch);
            this.ugbSearch.Controls.Add(this.cmdReset);
            this.ugbSearch.Controls.Add(this.chkPaid);
            this.ugbSearch.Controls.Add(this.chkPending);
            this.ugbSearch.Controls.Add(this.chkVoid);
            this.ugbSearch.Controls.Add(this.lblResults);
            this.ugbSearch.Controls.Add(this.cboResults);
            this.ugbSearch.Controls.Add(this.txtSearchText);
            this.ugbSearch.Controls.Add(this.cboSearchType);
            this.ugbSearch.Controls.Add(this.cboSearchField);
            this.ugbSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ugbSearch.Name = "ugbSearch";
            this.ugbSearch.Size = new System.Drawing.Size(229, 208);
            this.ugbSearch.TabIndex = 0;
            this.ugbSearch.TabStop = false;
            this.ugbSearch.Text = "Search";
            // 
            // ucSearchPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ugbSearch);
            this.Name = "ucSearchPanel";
            this.Size = new System.Drawing.Size(229, 208);
            ((System.ComponentModel.ISupportInitialize)(this.ugbSearch)).EndInit();
            this.ugbSearch.ResumeLayout(false);
            this.ugbSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboSearchField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSearchType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboResults)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Infragistics.Win.Misc.UltraGroupBox ugbSearch;
        private Library.Components.StyledUltraCombo cboSearchField;
        private Library.Components.StyledUltraCombo cboSearchType;
        private System.Windows.Forms.TextBox txtSearchText;
        private Library.Components.StyledUltraCombo cboResults;
        private Library.Components.StyledLabel lblResults;
        private System.Windows.Forms.CheckBox chkVoid;
        private System.Windows.Forms.CheckBox chkPending;
        private System.Windows.Forms.CheckBox chkPaid;
        private System.Windows.Forms.Button cmdSearch;
        private System.Windows.Forms.Button cmdReset;
    }
}
