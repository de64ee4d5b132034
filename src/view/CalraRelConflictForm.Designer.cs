namespace BrariNor.view
{
    partial class CalraRelConflictForm
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.GroupBox OLItem;
        private System.Windows.Forms.Label olSubjectLabel;
        private System.Windows.Forms.Label olCityLabel;
        private System.Windows.Forms.MaskedTextBox subjectOL;
        private System.Windows.Forms.MaskedTextBox cityOL;
        private System.Windows.Forms.Label olMessageLabel;
        private System.Windows.Forms.MaskedTextBox endOL;
        private System.Windows.Forms.Label olEndLabel;
        private System.Windows.Forms.MaskedTextBox beginnOL;
        private System.Windows.Forms.Label olBeginnLabel;
        private System.Windows.Forms.RichTextBox messageOL;
        private System.Windows.Forms.GroupBox TItem;
        private System.Windows.Forms.RichTextBox tMessage;
        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.MaskedTextBox tEnd;
        private System.Windows.Forms.Label end;
        private System.Windows.Forms.MaskedTextBox tBeginn;
        private System.Windows.Forms.Label begin;
        private System.Windows.Forms.MaskedTextBox tCity;
        private System.Windows.Forms.Label subjectLabel;
        private System.Windows.Forms.Label cityLabel;
        private System.Windows.Forms.MaskedTextBox tSubject;
        private System.Windows.Forms.Button cancel;
        private System.Windows.Forms.Button resolve;
        private System.Resources.ResourceManager resources;


        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.calraRelConflictBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.OLItem = new System.Windows.Forms.GroupBox();
            this.messageOL = new System.Windows.Forms.RichTextBox();
            this.olMessageLabel = new System.Windows.Forms.Label();
            this.endOL = new System.Windows.Forms.MaskedTextBox();
            this.olEndLabel = new System.Windows.Forms.Label();
            this.beginnOL = new System.Windows.Forms.MaskedTextBox();
            this.olBeginnLabel = new System.Windows.Forms.Label();
            this.cityOL = new System.Windows.Forms.MaskedTextBox();
            this.olSubjectLabel = new System.Windows.Forms.Label();
            this.olCityLabel = new System.Windows.Forms.Label();
            this.subjectOL = new System.Windows.Forms.MaskedTextBox();
            this.TItem = new System.Windows.Forms.GroupBox();
            this.tMessage = new System.Windows.Forms.RichTextBox();
            this.messageLabel = new System.Windows.Forms.Label();
            this.tEnd = new System.Windows.Forms.MaskedTextBox();
            this.end = new System.Windows.Forms.Label();
            this.tBeginn = new System.Windows.Forms.MaskedTextBox();
            this.begin = new System.Windows.Forms.Label();
            this.tCity = new System.Windows.Forms.MaskedTextBox();
            this.subjectLabel = new System.Windows.Forms.Label();
            this.cityLabel = new System.Windows.Forms.Label();
            this.tSubject = new System.Windows.Forms.MaskedTextBox();
            this.cancel = new System.Windows.Forms.Button();
            this.resolve = new System.Windows.Forms.Button();
            this.olItemData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.takeOL = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.infoOLData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.infoCalraRelData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.takeCalraRel = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.calraRelItemData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calraRelConflictBindingSource)).BeginInit();
            this.OLItem.SuspendLayout();
            this.TItem.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            this.dataGridView.AllowDrop = false;
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AutoGenerateColumns = false;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.olItemData,
            this.takeOL,
            this.infoOLData,
            this.infoCalraRelData,
            this.takeCalraRel,
            this.calraRelItemData});
            this.dataGridView.DataSource = this.calraRelConflictBindingSource;
            this.dataGridView.Location = new System.Drawing.Point(12, 12);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.Size = new System.Drawing.Size(760, 300);
            this.dataGridView.TabIndex = 12;
            this.dataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellContentClick);
            this.dataGridView.MultiSelect = false;
            // 
            // calraRelConflictBindingSource
            // 
            this.calraRelConflictBindingSource.DataSource = typeof(BrariNor.model.CalraRelConflict);
            // 
            // OLItem
            // 
            this.OLItem.Controls.Add(this.messageOL);
            this.OLItem.Controls.Add(this.olMessageLabel);
            this.OLItem.Controls.Add(this.endOL);
            this.OLItem.Controls.Add(this.olEndLabel);
            this.OLItem.Controls.Add(this.beginnOL);
            this.OLItem.Controls.Add(this.olBeginnLabel);
            this.OLItem.Controls.Add(this.cityOL);
            this.OLItem.Controls.Add(this.olSubjectLabel);
            this.OLItem.Controls.Add(this.olCityLabel);
            this.OLItem.Controls.Add(this.subjectOL);
            this.OLItem.Location = new System.Drawing.Point(12, 318);
            this.OLItem.Name = "OLItem";
            this.OLItem.Size = new System.Drawing.Size(365, 254);
            this.OLItem.TabIndex = 13;
            this.OLItem.TabStop = false;
            // 
            // messageOL
            // 
            this.messageOL.Location = new System.Drawing.Point(84, 159);
            this.messageOL.Name = "messageOL";
            this.messageOL.Size = new System.Drawing.Size(270, 90);
            this.messageOL.TabIndex = 10;
            this.messageOL.Text = "";
            // 
            // olMessageLabel
            // 
            this.olMessageLabel.AutoSize = true;
            this.olMessageLabel.Location = new System.Drawing.Point(16, 159);
            this.olMessageLabel.Name = "olMessageLabel";
            this.olMessageLabel.Size = new System.Drawing.Size(0, 13);
            this.olMessageLabel.TabIndex = 9;
            // 
            // endOL
            // 
            this.endOL.Location = new System.Drawing.Point(84, 130);
            this.endOL.Mask = "00/00/0000 00:00";
            this.endOL.Name = "endOL";
            this.endOL.Size = new System.Drawing.Size(270, 20);
            this.endOL.TabIndex = 8;
            this.endOL.ValidatingType = typeof(System.DateTime);
            // 
            // olEndLabel
            // 
            this.olEndLabel.AutoSize = true;
            this.olEndLabel.Location = new System.Drawing.Point(16, 133);
            this.olEndLabel.Name = "olEndLabel";
            this.olEndLabel.Size = new System.Drawing.Size(0, 13);
            this.olEndLabel.TabIndex = 7;
            // 
            // beginnOL
            // 
            this.beginnOL.Location = new System.Drawing.Point(84, 94);
            this.beginnOL.Mask = "00/00/0000 00:00";
            this.beginnOL.Name = "beginnOL";
            this.beginnOL.Size = new System.Drawing.Size(270, 20);
            this.beginnOL.TabIndex = 6;
            this.beginnOL.ValidatingType = typeof(System.DateTime);
            // 
            // olBeginnLabel
            // 
            this.olBeginnLabel.AutoSize = true;
            this.olBeginnLabel.Location = new System.Drawing.Point(16, 97);
            this.olBeginnLabel.Name = "olBeginnLabel";
            this.olBeginnLabel.Size = new System.Drawing.Size(0, 13);
            this.olBeginnLabel.TabIndex = 5;
            // 
            // cityOL
            // 
            this.cityOL.Location = new System.Drawing.Point(84, 59);
            this.cityOL.Name = "cityOL";
            this.cityOL.Size = new System.Drawing.Size(270, 20);
            this.cityOL.TabIndex = 4;
            // 
            // olSubjectLabel
            // 
            this.olSubjectLabel.AutoSize = true;
            this.olSubjectLabel.Location = new System.Drawing.Point(16, 27);
            this.olSubjectLabel.Name = "olSubjectLabel";
            this.olSubjectLabel.Size = new System.Drawing.Size(0, 13);
            this.olSubjectLabel.TabIndex = 3;
            // 
            // olCityLabel
            // 
            this.olCityLabel.AutoSize = true;
            this.olCityLabel.Location = new System.Drawing.Point(16, 62);
            this.olCityLabel.Name = "olCityLabel";
            this.olCityLabel.Size = new System.Drawing.Size(0, 13);
            this.olCityLabel.TabIndex = 2;
            // 
            // subjectOL
            // 
            this.subjectOL.Location = new System.Drawing.Point(84, 19);
            this.subjectOL.Name = "subjectOL";
            this.subjectOL.Size = new System.Drawing.Size(270, 20);
            this.subjectOL.TabIndex = 1;
            // 
            // TItem
            // 
            this.TItem.Controls.Add(this.tMessage);
            this.TItem.Controls.Add(this.messageLabel);
            this.TItem.Controls.Add(this.tEnd);
            this.TItem.Controls.Add(this.end);
            this.TItem.Controls.Add(this.tBeginn);
            this.TItem.Controls.Add(this.begin);
            this.TItem.Controls.Add(this.tCity);
            this.TItem.Controls.Add(this.subjectLabel);
            this.TItem.Controls.Add(this.cityLabel);
            this.TItem.Controls.Add(this.tSubject);
            this.TItem.Location = new System.Drawing.Point(392, 318);
            this.TItem.Name = "TItem";
            this.TItem.Size = new System.Drawing.Size(378, 255);
            this.TItem.TabIndex = 14;
            this.TItem.TabStop = false;
            // 
            // tMessage
            // 
            this.tMessage.Location = new System.Drawing.Point(92, 159);
            this.tMessage.Name = "tMessage";
            this.tMessage.Size = new System.Drawing.Size(270, 90);
            this.tMessage.TabIndex = 10;
            this.tMessage.Text = "";
            // 
            // messageLabel
            // 
            this.messageLabel.AutoSize = true;
            this.messageLabel.Location = new System.Drawing.Point(16, 159);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(0, 13);
            this.messageLabel.TabIndex = 9;
            // 
            // tEnd
            // 
            this.tEnd.Location = new System.Drawing.Point(92, 130);
            this.tEnd.Mask = "00/00/0000 00:00";
            this.tEnd.Name = "tEnd";
            this.tEnd.Size = new System.Drawing.Size(270, 20);
            this.tEnd.TabIndex = 8;
            this.tEnd.ValidatingType = typeof(System.DateTime);
            // 
            // end
            // 
            this.end.AutoSize = true;
            this.end.Location = new System.Drawing.Point(16, 133);
            this.end.Name = "end";
            this.end.Size = new System.Drawing.Size(0, 13);
            this.end.TabIndex = 7;
            // 
            // tBeginn
            // 
            this.tBeginn.Location = new System.Drawing.Point(92, 94);
            this.tBeginn.Mask = "00/00/0000 00:00";
            this.tBeginn.Name = "tBeginn";
            this.tBeginn.Size = new System.Drawing.Size(270, 20);
            this.tBeginn.TabIndex = 6;
            this.tBeginn.ValidatingType = typeof(System.DateTime);
            // 
            // begin
            // 
            this.begin.AutoSize = true;
            this.begin.Location = new System.Drawing.Point(16, 97);
            this.begin.Name = "begin";
            this.begin.Size = new System.Drawing.Size(0, 13);
            this.begin.TabIndex = 5;
            // 
            // tCity
            // 
            this.tCity.Location = new System.Drawing.Point(92, 55);
            this.tCity.Name = "tCity";
            this.tCity.Size = new System.Drawing.Size(270, 20);
            this.tCity.TabIndex = 4;
            // 
            // subjectLabel
            // 
            this.subjectLabel.AutoSize = true;
            this.subjectLabel.Location = new System.Drawing.Point(16, 27);
            this.subjectLabel.Name = "subjectLabel";
            this.subjectLabel.Size = new System.Drawing.Size(0, 13);
            this.subjectLabel.TabIndex = 3;
            // 
            // cityLabel
            // 
            this.cityLabel.AutoSize = true;
            this.cityLabel.Location = new System.Drawing.Point(16, 62);
            this.cityLabel.Name = "cityLabel";
            this.cityLabel.Size = new System.Drawing.Size(0, 13);
            this.cityLabel.TabIndex = 2;
            // 
            // tSubject
            // 
            this.tSubject.Location = new System.Drawing.Point(92, 20);
            this.tSubject.Name = "tSubject";
            this.tSubject.Size = new System.Drawing.Size(270, 20);
            this.tSubject.TabIndex = 1;
            // 
            // cancel
            // 
            this.cancel.Location = new System.Drawing.Point(679, 587);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(75, 23);
            this.cancel.TabIndex = 16;
            this.cancel.UseVisualStyleBackColor = true;
            this.cancel.Click += new System.EventHandler(this.cancel_Click);
            // 
            // resolve
            // 
            this.resolve.Location = new System.Drawing.Point(598, 587);
            this.resolve.Name = "resolve";
            this.resolve.Size = new System.Drawing.Size(75, 23);
            this.resolve.TabIndex = 15;
            this.resolve.UseVisualStyleBackColor = true;
            this.resolve.Click += new System.EventHandler(this.resolve_Click);
            // 
            // olItemData
            // 
            this.olItemData.DataPropertyName = "olItem";
            this.olItemData.HeaderText = "";
            this.olItemData.Name = "olItemData";
            this.olItemData.Visible = false;
            // 
            // takeOL
            // 
            this.takeOL.DataPropertyName = "takeOL";
            this.takeOL.HeaderText = "";
            this.takeOL.Name = "takeOL";
            this.takeOL.Width = 20;
            // 
            // infoOLData
            // 
            this.infoOLData.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.infoOLData.DataPropertyName = "infoOL";
            this.infoOLData.HeaderText = "";
            this.infoOLData.Name = "infoOLData";
            // 
            // infoCalraRelData
            // 
            this.infoCalraRelData.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.infoCalraRelData.DataPropertyName = "infoCalraRel";
            this.infoCalraRelData.HeaderText = "";
            this.infoCalraRelData.Name = "infoCalraRelData";
            // 
            // takeCalraRel
            // 
            this.takeCalraRel.DataPropertyName = "takeCalraRel";
            this.takeCalraRel.HeaderText = "";
            this.takeCalraRel.Name = "takeCalraRel";
            this.takeCalraRel.Width = 20;
            // 
            // calraRelItemData
            // 
            this.calraRelItemData.DataPropertyName = "calraRelItem";
            this.calraRelItemData.HeaderText = "";
            this.calraRelItemData.Name = "calraRelItemData";
            this.calraRelItemData.Visible = false;

            resources = new System.Resources.ResourceManager("BrariNor.Properties.Resources", System.Reflection.Assembly.GetExecutingAssembly());
            this.TItem.Text = resources.GetString("AppointmentInCalraRel");
            this.OLItem.Text = resources.GetString("AppointmentInOutlook");
            this.resolve.Text = resources.GetString("Save");
            this.cancel.Text = resources.GetString("Cancel");
            this.cityLabel.Text = resources.GetString("Location");
            this.olCityLabel.Text = resources.GetString("Location");
            this.subjectLabel.Text = resources.GetString("Subject");
            this.olSubjectLabel.Text = resources.GetString("Subject");
            this.begin.Text = resources.GetString("Begin");
            this.end.Text = resources.GetString("End");
            this.messageLabel.Text = resources.GetString("Message");
            this.olBeginnLabel.Text = resources.GetString("Begin");
            this.olEndLabel.Text = resources.GetString("End");
            this.olMessageLabel.Text = resources.GetString("Message");
            this.infoOLData.HeaderText = resources.GetString("DataInOutlook");
            this.infoCalraRelData.HeaderText = resources.GetString("DataInCalrarel");
            this.Text = resources.GetString("ConflictWindow");
            // 
            // CalraRelConflictForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 622);
            this.Controls.Add(this.cancel);
            this.Controls.Add(this.resolve);
            this.Controls.Add(this.TItem);
            this.Controls.Add(this.OLItem);
            this.Controls.Add(this.dataGridView);
            this.Name = "CalraRelConflictForm";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calraRelConflictBindingSource)).EndInit();
            this.OLItem.ResumeLayout(false);
            this.OLItem.PerformLayout();
            this.TItem.ResumeLayout(false);
            this.TItem.PerformLayout();
            this.ResumeLayout(false);

        }
        private System.Windows.Forms.BindingSource calraRelConflictBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn olItemData;
        private System.Windows.Forms.DataGridViewCheckBoxColumn takeOL;
        private System.Windows.Forms.DataGridViewTextBoxColumn infoOLData;
        private System.Windows.Forms.DataGridViewTextBoxColumn infoCalraRelData;
        private System.Windows.Forms.DataGridViewCheckBoxColumn takeCalraRel;
        private System.Windows.Forms.DataGridViewTextBoxColumn calraRelItemData;
        #endregion
    }
}
