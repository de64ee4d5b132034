using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace BrariNor.view
{
    partial class BrariNorSettingsView
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.ColorDialog colorDialog2;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.TabControl syncSettings;
        private System.Windows.Forms.TabPage accessSettings;
        private System.Windows.Forms.GroupBox CalraRelServerSettings;
        private System.Windows.Forms.RadioButton buying;
        private System.Windows.Forms.RadioButton leasing;
        private System.Windows.Forms.Label usingVariant;
        private System.Windows.Forms.Label userPassword;
        private System.Windows.Forms.TextBox password;
        private System.Windows.Forms.Label user;
        private System.Windows.Forms.TextBox userName;
        private System.Windows.Forms.Label company;
        private System.Windows.Forms.TextBox companyName;
        private System.Windows.Forms.Label url;
        private System.Windows.Forms.TextBox serverUrl;
        private System.Windows.Forms.TabPage filterSettings;
        private System.Windows.Forms.GroupBox conflictResolution;
        private System.Windows.Forms.GroupBox standardValues;
        private System.Windows.Forms.ComboBox appointmentType;
        private System.Windows.Forms.ComboBox selectedCalender;
        private System.Windows.Forms.Label PrivateItem;
        private System.Windows.Forms.Label outlookCalendar;
        private System.Windows.Forms.Button settingSave;
        private System.Windows.Forms.Button cancel;
        private System.Windows.Forms.Label version;
        private System.Windows.Forms.Label versionValue;
        private System.Windows.Forms.RadioButton rBtnOverwriteCalrarel;
        private System.Windows.Forms.RadioButton rBtnNothing;
        private System.Windows.Forms.RadioButton rBtnAsk;
        private System.Windows.Forms.RadioButton rBtnOverwriteOutlook;
        private System.Windows.Forms.Button TestConnection;
        private System.Resources.ResourceManager resources;
        private System.Windows.Forms.ComboBox TimeInterval;
        private System.Windows.Forms.ComboBox CalraRelCalendar;
        private System.Windows.Forms.Label TimeIntervalLabel;
        private System.Windows.Forms.Label CalraRelCalendarLabel;
        private System.Windows.Forms.ComboBox SyncInterval;
        private System.Windows.Forms.Label SyncIntervalLabel;
        private System.Windows.Forms.GroupBox ConflictColors;
        private System.Windows.Forms.TextBox color4Diff;
        private System.Windows.Forms.TextBox color4Equal;
        private System.Windows.Forms.Button colorReset;
        private System.Windows.Forms.Button UnequalChange;
        private System.Windows.Forms.Button EqualChange;
        private System.Windows.Forms.Label Unequal;
        private System.Windows.Forms.Label Equal;
        private System.Windows.Forms.Button reload;
        private System.Collections.Generic.List<BrariNor.model.CalraRelItemObject> calendars;
        private System.ComponentModel.BindingList<BrariNor.model.CalraRelItemObject> calrarelCalendarbindingList;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rBtnSyncCalraRel;
        private System.Windows.Forms.RadioButton rBtnSyncOutlook;
        private System.Windows.Forms.RadioButton rBtnSyncFull;
        private System.Windows.Forms.Label appointmentCategoryLabel;
        private System.Windows.Forms.ComboBox appointmentCategory;
        private System.Windows.Forms.Button btnClean;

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

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.colorDialog2 = new System.Windows.Forms.ColorDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.syncSettings = new System.Windows.Forms.TabControl();
            this.accessSettings = new System.Windows.Forms.TabPage();
            this.CalraRelServerSettings = new System.Windows.Forms.GroupBox();
            this.TestConnection = new System.Windows.Forms.Button();
            this.buying = new System.Windows.Forms.RadioButton();
            this.leasing = new System.Windows.Forms.RadioButton();
            this.usingVariant = new System.Windows.Forms.Label();
            this.userPassword = new System.Windows.Forms.Label();
            this.password = new System.Windows.Forms.TextBox();
            this.user = new System.Windows.Forms.Label();
            this.userName = new System.Windows.Forms.TextBox();
            this.company = new System.Windows.Forms.Label();
            this.companyName = new System.Windows.Forms.TextBox();
            this.url = new System.Windows.Forms.Label();
            this.serverUrl = new System.Windows.Forms.TextBox();
            this.filterSettings = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rBtnSyncFull = new System.Windows.Forms.RadioButton();
            this.rBtnSyncOutlook = new System.Windows.Forms.RadioButton();
            this.rBtnSyncCalraRel = new System.Windows.Forms.RadioButton();
            this.ConflictColors = new System.Windows.Forms.GroupBox();
            this.color4Diff = new System.Windows.Forms.TextBox();
            this.color4Equal = new System.Windows.Forms.TextBox();
            this.colorReset = new System.Windows.Forms.Button();
            this.UnequalChange = new System.Windows.Forms.Button();
            this.EqualChange = new System.Windows.Forms.Button();
            this.Unequal = new System.Windows.Forms.Label();
            this.Equal = new System.Windows.Forms.Label();
            this.conflictResolution = new System.Windows.Forms.GroupBox();
            this.rBtnAsk = new System.Windows.Forms.RadioButton();
            this.rBtnOverwriteOutlook = new System.Windows.Forms.RadioButton();
            this.rBtnOverwriteCalrarel = new System.Windows.Forms.RadioButton();
            this.rBtnNothing = new System.Windows.Forms.RadioButton();
            this.standardValues = new System.Windows.Forms.GroupBox();
            this.appointmentCategoryLabel = new System.Windows.Forms.Label();
            this.appointmentCategory = new System.Windows.Forms.ComboBox();
            this.btnClean = new System.Windows.Forms.Button();
            this.reload = new System.Windows.Forms.Button();
            this.SyncInterval = new System.Windows.Forms.ComboBox();
            this.SyncIntervalLabel = new System.Windows.Forms.Label();
            this.TimeInterval = new System.Windows.Forms.ComboBox();
            this.CalraRelCalendar = new System.Windows.Forms.ComboBox();
            this.TimeIntervalLabel = new System.Windows.Forms.Label();
            this.CalraRelCalendarLabel = new System.Windows.Forms.Label();
            this.appointmentType = new System.Windows.Forms.ComboBox();
            this.selectedCalender = new System.Windows.Forms.ComboBox();
            this.PrivateItem = new System.Windows.Forms.Label();
            this.outlookCalendar = new System.Windows.Forms.Label();
            this.settingSave = new System.Windows.Forms.Button();
            this.cancel = new System.Windows.Forms.Button();
            this.version = new System.Windows.Forms.Label();
            this.versionValue = new System.Windows.Forms.Label();
            this.syncSettings.SuspendLayout();
            this.accessSettings.SuspendLayout();
            this.CalraRelServerSettings.SuspendLayout();
            this.filterSettings.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.ConflictColors.SuspendLayout();
            this.conflictResolution.SuspendLayout();
            this.standardValues.SuspendLayout();
            this.SuspendLayout();
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.RootFolder = System.Environment.SpecialFolder.MyComputer;
            this.folderBrowserDialog1.ShowNewFolderButton = false;
            // 
            // syncSettings
            // 
            this.syncSettings.Controls.Add(this.accessSettings);
            this.syncSettings.Controls.Add(this.filterSettings);
            this.syncSettings.Location = new System.Drawing.Point(12, 12);
            this.syncSettings.Name = "syncSettings";
            this.syncSettings.SelectedIndex = 0;
            this.syncSettings.Size = new System.Drawing.Size(849, 489);
            this.syncSettings.TabIndex = 1;
            // 
            // accessSettings
            // 
            this.accessSettings.BackColor = System.Drawing.Color.Transparent;
            this.accessSettings.Controls.Add(this.CalraRelServerSettings);
            this.accessSettings.Location = new System.Drawing.Point(4, 22);
            this.accessSettings.Name = "accessSettings";
            this.accessSettings.Size = new System.Drawing.Size(841, 463);
            this.accessSettings.TabIndex = 0;
            // 
            // CalraRelServerSettings
            // 
            this.CalraRelServerSettings.Controls.Add(this.TestConnection);
            this.CalraRelServerSettings.Controls.Add(this.buying);
            this.CalraRelServerSettings.Controls.Add(this.leasing);
            this.CalraRelServerSettings.Controls.Add(this.usingVariant);
            this.CalraRelServerSettings.Controls.Add(this.version);
            this.CalraRelServerSettings.Controls.Add(this.versionValue);
            this.CalraRelServerSettings.Controls.Add(this.userPassword);
            this.CalraRelServerSettings.Controls.Add(this.password);
            this.CalraRelServerSettings.Controls.Add(this.user);
            this.CalraRelServerSettings.Controls.Add(this.userName);
            this.CalraRelServerSettings.Controls.Add(this.company);
            this.CalraRelServerSettings.Controls.Add(this.companyName);
            this.CalraRelServerSettings.Controls.Add(this.url);
            this.CalraRelServerSettings.Controls.Add(this.serverUrl);
            this.CalraRelServerSettings.Location = new System.Drawing.Point(22, 13);
            this.CalraRelServerSettings.Name = "CalraRelServerSettings";
            this.CalraRelServerSettings.Size = new System.Drawing.Size(804, 300);
            this.CalraRelServerSettings.TabIndex = 0;
            this.CalraRelServerSettings.TabStop = false;
            // 
            // TestConnection
            // 
            this.TestConnection.Location = new System.Drawing.Point(379, 154);
            this.TestConnection.Name = "TestConnection";
            this.TestConnection.Size = new System.Drawing.Size(115, 23);
            this.TestConnection.TabIndex = 11;
            this.TestConnection.UseVisualStyleBackColor = true;
            this.TestConnection.Click += new System.EventHandler(this.button7_Click);
            // 
            // buying
            // 
            this.buying.BackColor = System.Drawing.Color.Transparent;
            this.buying.Location = new System.Drawing.Point(210, 154);
            this.buying.Name = "buying";
            this.buying.Size = new System.Drawing.Size(133, 24);
            this.buying.TabIndex = 10;
            this.buying.UseVisualStyleBackColor = false;
            this.buying.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // leasing
            // 
            this.leasing.Location = new System.Drawing.Point(109, 154);
            this.leasing.Name = "leasing";
            this.leasing.Size = new System.Drawing.Size(104, 24);
            this.leasing.TabIndex = 9;
            this.leasing.TabStop = true;
            this.leasing.UseVisualStyleBackColor = true;
            this.leasing.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // usingVariant
            // 
            this.usingVariant.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.usingVariant.Location = new System.Drawing.Point(11, 159);
            this.usingVariant.Name = "usingVariant";
            this.usingVariant.Size = new System.Drawing.Size(112, 23);
            this.usingVariant.TabIndex = 8;
            // 
            // version
            // 
            this.version.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.version.Location = new System.Drawing.Point(11, 121);
            this.version.Name = "version";
            this.version.Size = new System.Drawing.Size(69, 23);
            // 
            // versionValue
            // 
            this.versionValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.versionValue.Location = new System.Drawing.Point(108, 121);
            this.versionValue.Name = "versionValue";
            this.versionValue.Size = new System.Drawing.Size(690, 23);
            // 
            // userPassword
            // 
            this.userPassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.userPassword.Location = new System.Drawing.Point(11, 96);
            this.userPassword.Name = "userPassword";
            this.userPassword.Size = new System.Drawing.Size(69, 23);
            this.userPassword.TabIndex = 7;
            // 
            // password
            // 
            this.password.Location = new System.Drawing.Point(108, 92);
            this.password.Name = "password";
            this.password.PasswordChar = '*';
            this.password.Size = new System.Drawing.Size(690, 20);
            this.password.TabIndex = 6;
            this.password.Tag = "";
            // 
            // user
            // 
            this.user.Location = new System.Drawing.Point(11, 70);
            this.user.Name = "user";
            this.user.Size = new System.Drawing.Size(69, 23);
            this.user.TabIndex = 5;
            // 
            // userName
            // 
            this.userName.Location = new System.Drawing.Point(108, 67);
            this.userName.Name = "userName";
            this.userName.Size = new System.Drawing.Size(690, 20);
            this.userName.TabIndex = 4;
            this.userName.Tag = "";
            // 
            // company
            // 
            this.company.Location = new System.Drawing.Point(11, 45);
            this.company.Name = "company";
            this.company.Size = new System.Drawing.Size(69, 23);
            this.company.TabIndex = 3;
            // 
            // companyName
            // 
            this.companyName.Location = new System.Drawing.Point(108, 42);
            this.companyName.Name = "companyName";
            this.companyName.Size = new System.Drawing.Size(690, 20);
            this.companyName.TabIndex = 2;
            this.companyName.Tag = "";
            // 
            // url
            // 
            this.url.Location = new System.Drawing.Point(11, 20);
            this.url.Name = "url";
            this.url.Size = new System.Drawing.Size(69, 23);
            this.url.TabIndex = 1;
            this.url.Text = "URL:";
            // 
            // serverUrl
            // 
            this.serverUrl.BackColor = System.Drawing.SystemColors.Window;
            this.serverUrl.Location = new System.Drawing.Point(108, 17);
            this.serverUrl.Name = "serverUrl";
            this.serverUrl.Size = new System.Drawing.Size(690, 20);
            this.serverUrl.TabIndex = 0;
            this.serverUrl.Tag = "";
            // 
            // filterSettings
            // 
            this.filterSettings.BackColor = System.Drawing.Color.Transparent;
            this.filterSettings.Controls.Add(this.groupBox1);
            this.filterSettings.Controls.Add(this.ConflictColors);
            this.filterSettings.Controls.Add(this.conflictResolution);
            this.filterSettings.Controls.Add(this.standardValues);
            this.filterSettings.Location = new System.Drawing.Point(4, 22);
            this.filterSettings.Name = "filterSettings";
            this.filterSettings.Size = new System.Drawing.Size(841, 463);
            this.filterSettings.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rBtnSyncFull);
            this.groupBox1.Controls.Add(this.rBtnSyncOutlook);
            this.groupBox1.Controls.Add(this.rBtnSyncCalraRel);
            this.groupBox1.Location = new System.Drawing.Point(22, 246);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(804, 81);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            // 
            // rBtnSyncFull
            // 
            this.rBtnSyncFull.Checked = true;
            this.rBtnSyncFull.Location = new System.Drawing.Point(14, 12);
            this.rBtnSyncFull.Name = "rBtnSyncFull";
            this.rBtnSyncFull.Size = new System.Drawing.Size(200, 24);
            this.rBtnSyncFull.TabIndex = 11;
            this.rBtnSyncFull.TabStop = true;
            this.rBtnSyncFull.UseVisualStyleBackColor = true;
            // 
            // rBtnSyncOutlook
            // 
            this.rBtnSyncOutlook.Location = new System.Drawing.Point(14, 34);
            this.rBtnSyncOutlook.Name = "rBtnSyncOutlook";
            this.rBtnSyncOutlook.Size = new System.Drawing.Size(261, 24);
            this.rBtnSyncOutlook.TabIndex = 12;
            this.rBtnSyncOutlook.UseVisualStyleBackColor = true;
            // 
            // rBtnSyncCalraRel
            // 
            this.rBtnSyncCalraRel.Location = new System.Drawing.Point(14, 57);
            this.rBtnSyncCalraRel.Name = "rBtnSyncCalraRel";
            this.rBtnSyncCalraRel.Size = new System.Drawing.Size(230, 24);
            this.rBtnSyncCalraRel.TabIndex = 13;
            this.rBtnSyncCalraRel.UseVisualStyleBackColor = true;
            // 
            // ConflictColors
            // 
            this.ConflictColors.Controls.Add(this.color4Diff);
            this.ConflictColors.Controls.Add(this.color4Equal);
            this.ConflictColors.Controls.Add(this.colorReset);
            this.ConflictColors.Controls.Add(this.UnequalChange);
            this.ConflictColors.Controls.Add(this.EqualChange);
            this.ConflictColors.Controls.Add(this.Unequal);
            this.ConflictColors.Controls.Add(this.Equal);
            this.ConflictColors.Location = new System.Drawing.Point(272, 334);
            this.ConflictColors.Name = "ConflictColors";
            this.ConflictColors.Size = new System.Drawing.Size(554, 114);
            this.ConflictColors.TabIndex = 6;
            this.ConflictColors.TabStop = false;
            // 
            // color4Diff
            // 
            this.color4Diff.Location = new System.Drawing.Point(116, 48);
            this.color4Diff.Name = "color4Diff";
            this.color4Diff.Size = new System.Drawing.Size(43, 20);
            this.color4Diff.TabIndex = 15;
            // 
            // color4Equal
            // 
            this.color4Equal.Location = new System.Drawing.Point(116, 17);
            this.color4Equal.Name = "color4Equal";
            this.color4Equal.Size = new System.Drawing.Size(43, 20);
            this.color4Equal.TabIndex = 14;
            // 
            // colorReset
            // 
            this.colorReset.Location = new System.Drawing.Point(171, 76);
            this.colorReset.Name = "colorReset";
            this.colorReset.Size = new System.Drawing.Size(75, 23);
            this.colorReset.TabIndex = 13;
            this.colorReset.UseVisualStyleBackColor = true;
            this.colorReset.Click += new System.EventHandler(this.colorReset_Click);
            // 
            // UnequalChange
            // 
            this.UnequalChange.Location = new System.Drawing.Point(171, 46);
            this.UnequalChange.Name = "UnequalChange";
            this.UnequalChange.Size = new System.Drawing.Size(75, 23);
            this.UnequalChange.TabIndex = 12;
            this.UnequalChange.UseVisualStyleBackColor = true;
            this.UnequalChange.Click += new System.EventHandler(this.UnequalChange_Click);
            // 
            // EqualChange
            // 
            this.EqualChange.Location = new System.Drawing.Point(171, 15);
            this.EqualChange.Name = "EqualChange";
            this.EqualChange.Size = new System.Drawing.Size(75, 23);
            this.EqualChange.TabIndex = 11;
            this.EqualChange.UseVisualStyleBackColor = true;
            this.EqualChange.Click += new System.EventHandler(this.EqualChange_Click);
            // 
            // Unequal
            // 
            this.Unequal.Location = new System.Drawing.Point(11, 53);
            this.Unequal.Name = "Unequal";
            this.Unequal.Size = new System.Drawing.Size(100, 23);
            this.Unequal.TabIndex = 10;
            // 
            // Equal
            // 
            this.Equal.Location = new System.Drawing.Point(11, 22);
            this.Equal.Name = "Equal";
            this.Equal.Size = new System.Drawing.Size(100, 23);
            this.Equal.TabIndex = 9;
            // 
            // conflictResolution
            // 
            this.conflictResolution.Controls.Add(this.rBtnAsk);
            this.conflictResolution.Controls.Add(this.rBtnOverwriteOutlook);
            this.conflictResolution.Controls.Add(this.rBtnOverwriteCalrarel);
            this.conflictResolution.Controls.Add(this.rBtnNothing);
            this.conflictResolution.Location = new System.Drawing.Point(22, 333);
            this.conflictResolution.Name = "conflictResolution";
            this.conflictResolution.Size = new System.Drawing.Size(235, 115);
            this.conflictResolution.TabIndex = 4;
            this.conflictResolution.TabStop = false;
            // 
            // rBtnAsk
            // 
            this.rBtnAsk.Location = new System.Drawing.Point(14, 88);
            this.rBtnAsk.Name = "rBtnAsk";
            this.rBtnAsk.Size = new System.Drawing.Size(144, 24);
            this.rBtnAsk.TabIndex = 14;
            this.rBtnAsk.UseVisualStyleBackColor = true;
            // 
            // rBtnOverwriteOutlook
            // 
            this.rBtnOverwriteOutlook.Location = new System.Drawing.Point(14, 64);
            this.rBtnOverwriteOutlook.Name = "rBtnOverwriteOutlook";
            this.rBtnOverwriteOutlook.Size = new System.Drawing.Size(230, 24);
            this.rBtnOverwriteOutlook.TabIndex = 13;
            this.rBtnOverwriteOutlook.UseVisualStyleBackColor = true;
            // 
            // rBtnOverwriteCalrarel
            // 
            this.rBtnOverwriteCalrarel.Location = new System.Drawing.Point(14, 42);
            this.rBtnOverwriteCalrarel.Name = "rBtnOverwriteCalrarel";
            this.rBtnOverwriteCalrarel.Size = new System.Drawing.Size(261, 24);
            this.rBtnOverwriteCalrarel.TabIndex = 12;
            this.rBtnOverwriteCalrarel.UseVisualStyleBackColor = true;
            // 
            // rBtnNothing
            // 
            this.rBtnNothing.Checked = true;
            this.rBtnNothing.Location = new System.Drawing.Point(14, 19);
            this.rBtnNothing.Name = "rBtnNothing";
            this.rBtnNothing.Size = new System.Drawing.Size(200, 24);
            this.rBtnNothing.TabIndex = 11;
            this.rBtnNothing.TabStop = true;
            this.rBtnNothing.UseVisualStyleBackColor = true;
            // 
            // standardValues
            // 
            this.standardValues.Controls.Add(this.appointmentCategoryLabel);
            this.standardValues.Controls.Add(this.appointmentCategory);
            this.standardValues.Controls.Add(this.btnClean);
            this.standardValues.Controls.Add(this.reload);
            this.standardValues.Controls.Add(this.SyncInterval);
            this.standardValues.Controls.Add(this.SyncIntervalLabel);
            this.standardValues.Controls.Add(this.TimeInterval);
            this.standardValues.Controls.Add(this.CalraRelCalendar);
            this.standardValues.Controls.Add(this.TimeIntervalLabel);
            this.standardValues.Controls.Add(this.CalraRelCalendarLabel);
            this.standardValues.Controls.Add(this.appointmentType);
            this.standardValues.Controls.Add(this.selectedCalender);
            this.standardValues.Controls.Add(this.PrivateItem);
            this.standardValues.Controls.Add(this.outlookCalendar);
            this.standardValues.Location = new System.Drawing.Point(22, 13);
            this.standardValues.Name = "standardValues";
            this.standardValues.Size = new System.Drawing.Size(804, 227);
            this.standardValues.TabIndex = 3;
            this.standardValues.TabStop = false;
            // 
            // appointmentCategoryLabel
            // 
            this.appointmentCategoryLabel.Location = new System.Drawing.Point(11, 186);
            this.appointmentCategoryLabel.Name = "appointmentCategoryLabel";
            this.appointmentCategoryLabel.Size = new System.Drawing.Size(124, 23);
            this.appointmentCategoryLabel.TabIndex = 13;
            // 
            // appointmentCategory
            // 
            this.appointmentCategory.DisplayMember = "name";
            this.appointmentCategory.FormattingEnabled = true;
            this.appointmentCategory.Location = new System.Drawing.Point(139, 183);
            this.appointmentCategory.Name = "appointmentCategory";
            this.appointmentCategory.Size = new System.Drawing.Size(625, 21);
            this.appointmentCategory.TabIndex = 12;
            this.appointmentCategory.ValueMember = "value";
            // 
            // btnClean
            // 
            this.btnClean.Image = global::BrariNor.Properties.Resources.b_trash;
            this.btnClean.Location = new System.Drawing.Point(770, 17);
            this.btnClean.Name = "btnClean";
            this.btnClean.Size = new System.Drawing.Size(28, 25);
            this.btnClean.TabIndex = 4;
            this.btnClean.UseVisualStyleBackColor = true;
            this.btnClean.Click += new System.EventHandler(this.btnClean_Click);
            // 
            // reload
            // 
            this.reload.Image = global::BrariNor.Properties.Resources.b_reload;
            this.reload.Location = new System.Drawing.Point(770, 82);
            this.reload.Name = "reload";
            this.reload.Size = new System.Drawing.Size(28, 25);
            this.reload.TabIndex = 4;
            this.reload.UseVisualStyleBackColor = true;
            this.reload.Click += new System.EventHandler(this.reload_Click);
            // 
            // SyncInterval
            // 
            this.SyncInterval.DisplayMember = "name";
            this.SyncInterval.FormattingEnabled = true;
            this.SyncInterval.Location = new System.Drawing.Point(140, 147);
            this.SyncInterval.Name = "SyncInterval";
            this.SyncInterval.Size = new System.Drawing.Size(624, 21);
            this.SyncInterval.TabIndex = 11;
            this.SyncInterval.ValueMember = "value";
            // 
            // SyncIntervalLabel
            // 
            this.SyncIntervalLabel.Location = new System.Drawing.Point(10, 150);
            this.SyncIntervalLabel.Name = "SyncIntervalLabel";
            this.SyncIntervalLabel.Size = new System.Drawing.Size(124, 23);
            this.SyncIntervalLabel.TabIndex = 10;
            // 
            // TimeInterval
            // 
            this.TimeInterval.DisplayMember = "name";
            this.TimeInterval.FormattingEnabled = true;
            this.TimeInterval.Location = new System.Drawing.Point(140, 115);
            this.TimeInterval.Name = "TimeInterval";
            this.TimeInterval.Size = new System.Drawing.Size(624, 21);
            this.TimeInterval.TabIndex = 9;
            this.TimeInterval.ValueMember = "value";
            // 
            // CalraRelCalendar
            // 
            this.CalraRelCalendar.DisplayMember = "name";
            this.CalraRelCalendar.FormattingEnabled = true;
            this.CalraRelCalendar.Location = new System.Drawing.Point(140, 82);
            this.CalraRelCalendar.Name = "CalraRelCalendar";
            this.CalraRelCalendar.Size = new System.Drawing.Size(624, 21);
            this.CalraRelCalendar.TabIndex = 8;
            this.CalraRelCalendar.ValueMember = "value";
            // 
            // TimeIntervalLabel
            // 
            this.TimeIntervalLabel.Location = new System.Drawing.Point(10, 117);
            this.TimeIntervalLabel.Name = "TimeIntervalLabel";
            this.TimeIntervalLabel.Size = new System.Drawing.Size(124, 23);
            this.TimeIntervalLabel.TabIndex = 7;
            // 
            // CalraRelCalendarLabel
            // 
            this.CalraRelCalendarLabel.Location = new System.Drawing.Point(10, 84);
            this.CalraRelCalendarLabel.Name = "CalraRelCalendarLabel";
            this.CalraRelCalendarLabel.Size = new System.Drawing.Size(124, 23);
            this.CalraRelCalendarLabel.TabIndex = 6;
            // 
            // appointmentType
            // 
            this.appointmentType.DisplayMember = "name";
            this.appointmentType.FormattingEnabled = true;
            this.appointmentType.Location = new System.Drawing.Point(139, 49);
            this.appointmentType.Name = "appointmentType";
            this.appointmentType.Size = new System.Drawing.Size(625, 21);
            this.appointmentType.TabIndex = 5;
            this.appointmentType.ValueMember = "value";
            // 
            // selectedCalender
            // 
            this.selectedCalender.DisplayMember = "name";
            this.selectedCalender.FormattingEnabled = true;
            this.selectedCalender.Location = new System.Drawing.Point(139, 17);
            this.selectedCalender.Name = "selectedCalender";
            this.selectedCalender.Size = new System.Drawing.Size(625, 21);
            this.selectedCalender.TabIndex = 4;
            this.selectedCalender.ValueMember = "value";
            // 
            // PrivateItem
            // 
            this.PrivateItem.Location = new System.Drawing.Point(9, 51);
            this.PrivateItem.Name = "PrivateItem";
            this.PrivateItem.Size = new System.Drawing.Size(124, 23);
            this.PrivateItem.TabIndex = 3;
            // 
            // outlookCalendar
            // 
            this.outlookCalendar.Location = new System.Drawing.Point(9, 20);
            this.outlookCalendar.Name = "outlookCalendar";
            this.outlookCalendar.Size = new System.Drawing.Size(124, 23);
            this.outlookCalendar.TabIndex = 1;
            // 
            // settingSave
            // 
            this.settingSave.Location = new System.Drawing.Point(404, 507);
            this.settingSave.Name = "settingSave";
            this.settingSave.Size = new System.Drawing.Size(75, 23);
            this.settingSave.TabIndex = 2;
            this.settingSave.UseVisualStyleBackColor = true;
            this.settingSave.Click += new System.EventHandler(this.button5_Click);
            // 
            // cancel
            // 
            this.cancel.Location = new System.Drawing.Point(485, 507);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(75, 23);
            this.cancel.TabIndex = 3;
            this.cancel.UseVisualStyleBackColor = true;
            this.cancel.Click += new System.EventHandler(this.button6_Click);
            // 
            // resources
            // 
            resources = new System.Resources.ResourceManager("BrariNor.Properties.Resources", System.Reflection.Assembly.GetExecutingAssembly());
            this.accessSettings.Text = resources.GetString("AccessSettings");
            this.ConflictColors.Text = resources.GetString("ConflictColors");
            this.colorReset.Text = resources.GetString("Reset");
            this.UnequalChange.Text = resources.GetString("Change");
            this.EqualChange.Text = resources.GetString("Change");
            this.Unequal.Text = resources.GetString("Unequal");
            this.Equal.Text = resources.GetString("Equal");
            this.CalraRelServerSettings.Text = resources.GetString("CalraRelServerSettings");
            this.TestConnection.Text = resources.GetString("TestConnection");
            this.buying.Text = resources.GetString("InHouse");
            this.leasing.Text = resources.GetString("Rented");
            this.usingVariant.Text = resources.GetString("UsingVariant");
            this.version.Text = resources.GetString("Version");
            this.userPassword.Text = resources.GetString("Password");
            this.user.Text = resources.GetString("User");
            this.company.Text = resources.GetString("Company");
            this.filterSettings.Text = resources.GetString("FilterSettings");
            this.conflictResolution.Text = resources.GetString("ConflictResolution");
            this.rBtnAsk.Text = resources.GetString("AskMe");
            this.rBtnOverwriteOutlook.Text = resources.GetString("ReplaceInOutlook");
            this.rBtnOverwriteCalrarel.Text = resources.GetString("ReplaceInCalraRel");
            this.rBtnNothing.Text = resources.GetString("DoNotSynchronize");
            this.standardValues.Text = resources.GetString("StandardValues");
            this.PrivateItem.Text = resources.GetString("PrivateItem");
            this.outlookCalendar.Text = resources.GetString("OutlookCalendar");
            this.settingSave.Text = resources.GetString("Save");
            this.cancel.Text = resources.GetString("Cancel");
            this.CalraRelCalendarLabel.Text = resources.GetString("CalraRelCalendar");
            this.TimeIntervalLabel.Text = resources.GetString("TimeInterval");
            this.SyncIntervalLabel.Text = resources.GetString("AutoSync");
            this.Text = resources.GetString("SynchSetting");
            this.groupBox1.Text = resources.GetString("SyncType");
            this.rBtnSyncFull.Text = resources.GetString("FullSync");
            this.rBtnSyncOutlook.Text = resources.GetString("SyncOutlook");
            this.rBtnSyncCalraRel.Text = resources.GetString("SyncCalraRel");
            this.appointmentCategoryLabel.Text = resources.GetString("Category");

            var assembly = System.Reflection.Assembly.GetExecutingAssembly();
            var resourceNames = assembly.GetManifestResourceNames();
            var resourceName = resourceNames.FirstOrDefault(n => n.Contains("PublishVersion"));
            if (resourceName != null)
            {
                using (var stream = assembly.GetManifestResourceStream(resourceName))
                using (var reader = new System.IO.StreamReader(stream))
                {
                    this.versionValue.Text = reader.ReadToEnd().Trim();
                }
            }


            this.calendars = new List<model.CalraRelItemObject>();
            this.calrarelCalendarbindingList = new BindingList<model.CalraRelItemObject>(this.calendars);
            this.CalraRelCalendar.DataSource = this.calrarelCalendarbindingList;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(873, 542);
            this.Controls.Add(this.cancel);
            this.Controls.Add(this.settingSave);
            this.Controls.Add(this.syncSettings);
            this.Name = "BrariNorSettingsView";
            this.Load += new System.EventHandler(this.SyncSettingsView_Load);
            this.syncSettings.ResumeLayout(false);
            this.accessSettings.ResumeLayout(false);
            this.CalraRelServerSettings.ResumeLayout(false);
            this.CalraRelServerSettings.PerformLayout();
            this.filterSettings.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ConflictColors.ResumeLayout(false);
            this.ConflictColors.PerformLayout();
            this.conflictResolution.ResumeLayout(false);
            this.standardValues.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
