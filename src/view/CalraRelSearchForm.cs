/*
 * Runs a search dialog that finds records on a server and links a TimOCRMActivity to the record
 * the user picks. At construction, InitializeComponent asks the server for search rights and
 * stores nine flags. Those flags decide which grid columns show, which search objects
 * SearchForm_Load offers and which search fields getsearchFieldData lists. The search button sends
 * a request built by crmSync and fills the grid from the reply through addSearchResults. The
 * synchronize button copies the hidden id cells of the current row into the activity and passes
 * the form and activity to crmSync.syncMailFormSearch.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Data;
using BrariNor.model;
using BrariNor.control;
using System.ComponentModel;
using System.Resources;

namespace BrariNor.view
{
    public class CalraRelSearchForm : CalraRelForm
    {

        private IContainer components;
        /// <summary>
        /// The activity being linked: its description fills the mail text box, and its id fields
        /// are overwritten when the user synchronizes.
        /// </summary>
        private TimOCRMActivity activity;
        /// <summary>
        /// Builds the search request XML and performs the final synchronization with the selected
        /// ids.
        /// </summary>
        private TimOCRMSync crmSync;
        private System.Windows.Forms.TextBox SearchTerm;
        private System.Windows.Forms.Label SearchFieldLabel;
        private System.Windows.Forms.Label SearchObjectLabel;
        private System.Windows.Forms.ComboBox SearchObject;
        private System.Windows.Forms.Label Results;        
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnSynchronize;
        private System.Windows.Forms.TextBox MailText;
        private System.Windows.Forms.Label mailLabel;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.Label SearchTermLabel;        
        private System.Windows.Forms.ComboBox SearchField;
        /// <summary>
        /// The sixteen grid columns, in the order of these fields, match attribute positions 0 to
        /// 15 in addSearchResults, so reordering them shifts every value into the wrong column;
        /// each ...Id column is hidden but still read by button2_Click.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn customerId;
        private System.Windows.Forms.DataGridViewTextBoxColumn customerName;
        private System.Windows.Forms.DataGridViewTextBoxColumn kmaId;
        private System.Windows.Forms.DataGridViewTextBoxColumn customerEmployeeName;
        private System.Windows.Forms.DataGridViewTextBoxColumn projectId;
        private System.Windows.Forms.DataGridViewTextBoxColumn projectName;
        private System.Windows.Forms.DataGridViewTextBoxColumn taskId;
        private System.Windows.Forms.DataGridViewTextBoxColumn taskName;
        private System.Windows.Forms.DataGridViewTextBoxColumn opportunityId;
        private System.Windows.Forms.DataGridViewTextBoxColumn opportunityName;
        private System.Windows.Forms.DataGridViewTextBoxColumn opportunityEmployeeId;
        private System.Windows.Forms.DataGridViewTextBoxColumn opportunityEmployeeName;
        private System.Windows.Forms.DataGridViewTextBoxColumn supplierId;
        private System.Windows.Forms.DataGridViewTextBoxColumn supplierName;
        private System.Windows.Forms.DataGridViewTextBoxColumn supplierEmployeeId;
        private System.Windows.Forms.DataGridViewTextBoxColumn supplierEmployeeName;
        /// <summary>
        /// Created first in InitializeComponent because every label, header, list entry and message
        /// in the form is read from it.
        /// </summary>
        private ResourceManager resources;

        
        
        /// <summary>
        /// Permission flags set only from the searchRight reply in InitializeComponent; any that
        /// the reply omits, or that are not exactly "true", stay false.
        /// </summary>
        private bool showCustomer;
        private bool showOpportunity;
        private bool showSupplier;
        private bool showProject;
        private bool showCostcenter;
        private bool showCostUnit;
        private bool showProjecttype;
        private bool showTaskOwner;
        private bool showActivitytype;
        /// <summary>
        /// InitializeComponent must run first because it creates MailText and sets the flags used
        /// during layout; activity is assigned before MailText reads its description.
        /// </summary>
        public CalraRelSearchForm(TimOCRMSync crmSyncObj, TimOCRMActivity crmActivity)
        {
            InitializeComponent();
            activity = crmActivity;
            MailText.Text = activity.description;
            crmSync = crmSyncObj;
        }


        /// <summary>
        /// Builds the search object list from the flags, which InitializeComponent has already set.
        /// For example, with only showProject and showSupplier true, the rows are 0, 3, 4, 7 and 8.
        /// </summary>
        private void SearchForm_Load(System.Object sender, System.EventArgs e)
        {
            
            DataTable data = new DataTable();
            data.Columns.Add("value");
            data.Columns.Add("name");
            // The "0" entry is always added, so the list is never empty even when every flag is
            // false.
            data.Rows.Add("0", resources.GetString("All"));
            
            if (showCustomer)
            {
                data.Rows.Add("1", resources.GetString("Customer"));
                data.Rows.Add("2", resources.GetString("CustomerEmployee"));
            }
            if (showProject)
            {
                data.Rows.Add("3", resources.GetString("Project"));
                data.Rows.Add("4", resources.GetString("Task"));
            }
            if (showOpportunity)
            {
                data.Rows.Add("5", resources.GetString("Opportunity"));
                data.Rows.Add("6", resources.GetString("OpportunityContact"));
            }
            if (showSupplier)
            {
                data.Rows.Add("7", resources.GetString("Supplier"));
                data.Rows.Add("8", resources.GetString("SupplierEmployee"));
            }
            // The "value" column becomes the SelectedValue, which is passed to getsearchFieldData
            // and to the search request.
            SearchObject.DataSource = data;
            // Sets the field list for the "0" entry directly, leaving a single "0" row, so it
            // matches the initial object selection whether or not the selection event fired.
            SearchField.DataSource = getsearchFieldData("0");

        }

        /// <summary>
        /// Search handler: sends the term plus the selected object and field codes, then either
        /// shows the server's error or refills the grid.
        /// </summary>
        private void button1_Click(System.Object sender, System.EventArgs e)
        {

            // Only an exactly empty string is rejected; a term of spaces is still sent.
            if (SearchTerm.Text.Equals(""))
            {
                CalraRelMessageBox.show(resources.GetString("EmptyError"));
                return;
            }

            // Both combo boxes need a selected row here, which SearchForm_Load provides by binding
            // non-empty tables.
            XmlDocument response = BrariNorSession.sendXML(crmSync.getSearchRequestXML(SearchTerm.Text,
                                                                                       SearchObject.SelectedValue.ToString(),
                                                                                       SearchField.SelectedValue.ToString()),
                                                                                        true);

            if (BrariNorSession.isErrorResponse(response))
            {
                BrariNorSession.showMessage(response);
            }
            else
            {
                this.addSearchResults(response);
            }
                
        }
        

        /// <summary>
        /// Synchronize handler: writes the ids of the selected grid row into the activity and hands
        /// both to crmSync.
        /// </summary>
        private void button2_Click(System.Object sender, System.EventArgs e)
        {
            // CurrentRow is null when the grid has no rows, for example after a search with no
            // searchResult elements or with every object flag false.
            DataGridViewRow currentRow = dataGridView.CurrentRow;
            if (currentRow == null)
            {
                CalraRelMessageBox.show(resources.GetString("NoValidResultSelected"));
                return;
            }
            
            // Cells are looked up by column Name. Rows built from short results carry "-1" for the
            // opportunity, opportunity employee, supplier and supplier employee ids.
            activity.customerId = currentRow.Cells["customerId"].Value.ToString();
            activity.kmaId = currentRow.Cells["kmaId"].Value.ToString();
            activity.projectId = currentRow.Cells["projectId"].Value.ToString();
            activity.taskId = currentRow.Cells["taskId"].Value.ToString();
            activity.opportunityId = currentRow.Cells["opportunityId"].Value.ToString();
            activity.opportunityEmployeeId = currentRow.Cells["opportunityEmployeeId"].Value.ToString();
            activity.supplierId = currentRow.Cells["supplierId"].Value.ToString();
            activity.supplierEmployeeId = currentRow.Cells["supplierEmployeeId"].Value.ToString();
            crmSync.syncMailFormSearch(this, activity);
        }

        /// <summary>
        /// Maps an object code from SearchObject to the field codes it can be searched by, each
        /// paired with a localized label. Flags add optional rows; for example, type "3" with
        /// showCostUnit false and showProjecttype true yields 30, 31, 32, 34, 35, 36, 37, 38.
        /// </summary>
        private DataTable getsearchFieldData(string type) {
            DataTable data = new DataTable();
            data.Columns.Add("value");
            data.Columns.Add("name");
            switch (type)
            {
                // The "All" object has a single "All" field, code "0".
                case "0":
                    data.Rows.Add("0", resources.GetString("All"));
                    break;
                case "1":
                    data.Rows.Add("10", resources.GetString("All"));
                    data.Rows.Add("11", resources.GetString("CustomerNo"));
                    data.Rows.Add("12", resources.GetString("CustomerName"));
                    data.Rows.Add("13", resources.GetString("Matchcode"));
                    data.Rows.Add("14", resources.GetString("Email"));
                    data.Rows.Add("15", resources.GetString("Contactperson"));
                    data.Rows.Add("16", resources.GetString("Internet"));
                    // Cost center is offered for customers (17), tasks (44) and suppliers (57),
                    // all gated by the same flag.
                    if (showCostcenter)
                    {
                        data.Rows.Add("17", resources.GetString("Costcenter"));
                    }
                    break;
                case "2":
                    data.Rows.Add("20", resources.GetString("All"));
                    data.Rows.Add("21", resources.GetString("Firstname"));
                    data.Rows.Add("22", resources.GetString("Lastname"));
                    data.Rows.Add("23", resources.GetString("Matchcode"));
                    data.Rows.Add("24", resources.GetString("Email1"));
                    data.Rows.Add("25", resources.GetString("Email2"));
                    break;
                case "3":
                    data.Rows.Add("30", resources.GetString("All"));
                    data.Rows.Add("31", resources.GetString("ProjectName"));
                    data.Rows.Add("32", resources.GetString("ProjectNo"));
                    if (showCostUnit)
                    {
                        data.Rows.Add("33", resources.GetString("CostunitNo"));
                    }
                    data.Rows.Add("34", resources.GetString("Description"));
                    data.Rows.Add("35", resources.GetString("Owner"));
                    if (showProjecttype)
                    {
                        data.Rows.Add("36", resources.GetString("ProjectType"));
                    }
                    data.Rows.Add("37", resources.GetString("OrderNo"));
                    data.Rows.Add("38", resources.GetString("Freifield"));
                    break;
                case "4":
                    data.Rows.Add("40", resources.GetString("All"));
                    data.Rows.Add("41", resources.GetString("TaskName"));
                    data.Rows.Add("42", resources.GetString("TaskNo"));
                    data.Rows.Add("43", resources.GetString("Description"));
                    if (showCostcenter)
                    {
                        data.Rows.Add("44", resources.GetString("Costcenter"));
                    }
                    if (showTaskOwner)
                    {
                        data.Rows.Add("45", resources.GetString("Owner"));
                    }
                    if (showActivitytype)
                    {
                        data.Rows.Add("46", resources.GetString("ActivityType"));
                    }
                    break;
                // Opportunity fields use codes in the 70s, not the 50s, so field codes do not
                // follow the object code digit.
                case "5":
                    data.Rows.Add("70", resources.GetString("All"));
                    data.Rows.Add("71", resources.GetString("OpportunityNo"));
                    data.Rows.Add("72", resources.GetString("OpportunityName"));
                    data.Rows.Add("73", resources.GetString("Matchcode"));
                    data.Rows.Add("74", resources.GetString("Email"));
                    data.Rows.Add("75", resources.GetString("Contactperson"));
                    data.Rows.Add("76", resources.GetString("Internet"));
                    break;
                // Opportunity contacts reuse the customer employee codes 20 to 25; only the object
                // code sent with the request tells the two apart.
                case "6":
                    data.Rows.Add("20", resources.GetString("All"));
                    data.Rows.Add("21", resources.GetString("Firstname"));
                    data.Rows.Add("22", resources.GetString("Lastname"));
                    data.Rows.Add("23", resources.GetString("Matchcode"));
                    data.Rows.Add("24", resources.GetString("Email1"));
                    data.Rows.Add("25", resources.GetString("Email2"));
                    break;
                case "7":
                    data.Rows.Add("50", resources.GetString("All"));
                    data.Rows.Add("51", resources.GetString("SupplierNo"));
                    data.Rows.Add("52", resources.GetString("SupplierName"));
                    data.Rows.Add("53", resources.GetString("Matchcode"));
                    data.Rows.Add("54", resources.GetString("Email"));
                    data.Rows.Add("55", resources.GetString("Contactperson"));
                    data.Rows.Add("56", resources.GetString("Internet"));
                    if (showCostcenter)
                    {
                        data.Rows.Add("57", resources.GetString("Costcenter"));
                    }
                    break;
                case "8":
                    data.Rows.Add("60", resources.GetString("All"));
                    data.Rows.Add("61", resources.GetString("Firstname"));
                    data.Rows.Add("62", resources.GetString("Lastname"));
                    data.Rows.Add("63", resources.GetString("Matchcode"));
                    data.Rows.Add("64", resources.GetString("Email1"));
                    data.Rows.Add("65", resources.GetString("Email2"));
                    break;
            }
            // An unknown type returns a table with its two columns but no rows.
            return data;
        }

        private void comboBox1_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            // Replaces the field list whenever the object changes, so the previously chosen field
            // code is discarded.
            SearchField.DataSource = getsearchFieldData(SearchObject.SelectedValue.ToString());
        }

        /// <summary>
        /// Fills the grid from a search reply. Rows come only from direct children of the root
        /// named "searchResult"; values are taken by attribute position, not by attribute name.
        /// </summary>
        public void addSearchResults(XmlDocument response)
        {
            this.dataGridView.Rows.Clear();
            // With no object rights, the grid is left empty even if the reply has results.
            if(!this.showCustomer && !this.showProject && !this.showOpportunity && !this.showSupplier) {
                return;
            }
            XmlNode node = response.DocumentElement;
            foreach (XmlNode data in node.ChildNodes)
            {
                if (data.Name.Equals("searchResult"))
                {
                    int len = data.Attributes.Count;
                    // A result with fewer than 9 attributes fills only the first eight columns
                    // (customer and project). For example, 8 attributes give a0..a7 followed by
                    // "-1", "", "-1", "", "-1", "", "-1", "". A result with 9 to 15 attributes
                    // goes to the other branch.
                    if (len < 9)
                    {
                        this.dataGridView.Rows.Add(data.Attributes[0].Value, data.Attributes[1].Value,
                                                   data.Attributes[2].Value, data.Attributes[3].Value,
                                                   data.Attributes[4].Value, data.Attributes[5].Value,
                                                   data.Attributes[6].Value, data.Attributes[7].Value,
                                                   "-1", "", "-1", "", "-1", "", "-1", ""
                                                   );
                    }
                    else
                    {
                        // Reads attributes 0 to 15 in document order into the sixteen columns.
                        this.dataGridView.Rows.Add(data.Attributes[0].Value, data.Attributes[1].Value,
                                                   data.Attributes[2].Value, data.Attributes[3].Value,
                                                   data.Attributes[4].Value, data.Attributes[5].Value,
                                                   data.Attributes[6].Value, data.Attributes[7].Value,
                                                   data.Attributes[8].Value, data.Attributes[9].Value,
                                                   data.Attributes[10].Value, data.Attributes[11].Value,
                                                   data.Attributes[12].Value, data.Attributes[13].Value,
                                                   data.Attributes[14].Value, data.Attributes[15].Value
                                                   );
                    }
                }
            }
        }
        
        /// <summary>
        /// Disposes the components container when one exists, then lets the base form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Makes a server round trip before building any control. It sends a searchRight document
        /// holding the login XML under a utf-8 declaration, then sets each flag from the root
        /// attribute of the same name, matched case-sensitively against "true". A null reply or an
        /// error reply leaves every flag false; a reply with no root element also shows the
        /// NewCalraRelVersion message. The flags then set column visibility: customerName shows if
        /// customer or project rights exist, while the id columns are always hidden.
        /// </summary>
        private void InitializeComponent()
        {
            resources = new ResourceManager("BrariNor.Properties.Resources", System.Reflection.Assembly.GetExecutingAssembly());
            XmlDocument doc = new XmlDocument();
            XmlElement elem = doc.CreateElement("searchRight");
            elem.AppendChild(BrariNorSession.getLoginXML(doc));
            
                
            
            doc.AppendChild(elem);
            XmlDeclaration xmldecl;
            xmldecl = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            doc.InsertBefore(xmldecl, doc.DocumentElement);
            XmlDocument response = BrariNorSession.sendXML(doc, true);
            if (response != null)
            {
                if (response.DocumentElement == null)
                {
                    CalraRelMessageBox.show(resources.GetString("NewCalraRelVersion"));
                }
                else if (!BrariNorSession.isErrorResponse(response))
                {
                    this.showCustomer = response.DocumentElement.Attributes.GetNamedItem("customer") != null && response.DocumentElement.Attributes.GetNamedItem("customer").Value.Equals("true");
                    this.showOpportunity = response.DocumentElement.Attributes.GetNamedItem("opportunity") != null && response.DocumentElement.Attributes.GetNamedItem("opportunity").Value.Equals("true");
                    this.showSupplier = response.DocumentElement.Attributes.GetNamedItem("supplier") != null && response.DocumentElement.Attributes.GetNamedItem("supplier").Value.Equals("true");
                    this.showProject = response.DocumentElement.Attributes.GetNamedItem("project") != null && response.DocumentElement.Attributes.GetNamedItem("project").Value.Equals("true");
                    this.showCostcenter = response.DocumentElement.Attributes.GetNamedItem("costcenter") != null && response.DocumentElement.Attributes.GetNamedItem("costcenter").Value.Equals("true");
                    this.showCostUnit = response.DocumentElement.Attributes.GetNamedItem("costUnit") != null && response.DocumentElement.Attributes.GetNamedItem("costUnit").Value.Equals("true");
                    this.showProjecttype = response.DocumentElement.Attributes.GetNamedItem("projecttype") != null && response.DocumentElement.Attributes.GetNamedItem("projecttype").Value.Equals("true");
                    this.showTaskOwner = response.DocumentElement.Attributes.GetNamedItem("taskOwnerChange") != null && response.DocumentElement.Attributes.GetNamedItem("taskOwnerChange").Value.Equals("true");
                    this.showActivitytype = response.DocumentElement.Attributes.GetNamedItem("activityType") != null && response.DocumentElement.Attributes.GetNamedItem("activityType").Value.Equals("true");
                }
            }
            
            this.SearchTerm = new System.Windows.Forms.TextBox();
            this.SearchTermLabel = new System.Windows.Forms.Label();
            this.SearchObjectLabel = new System.Windows.Forms.Label();
            this.SearchObject = new System.Windows.Forms.ComboBox();
            this.Results = new System.Windows.Forms.Label();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnSynchronize = new System.Windows.Forms.Button();
            this.MailText = new System.Windows.Forms.TextBox();
            this.mailLabel = new System.Windows.Forms.Label();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.customerId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.customerName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kmaId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.customerEmployeeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.projectId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.projectName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.taskId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.taskName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.opportunityId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.opportunityName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.opportunityEmployeeId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.opportunityEmployeeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.supplierId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.supplierName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.supplierEmployeeId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.supplierEmployeeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SearchField = new System.Windows.Forms.ComboBox();
            this.SearchFieldLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // SearchTermLabel
            // 
            this.SearchTermLabel.AutoSize = true;
            this.SearchTermLabel.Location = new System.Drawing.Point(7, 9);
            this.SearchTermLabel.Name = "SearchTermLabel";
            this.SearchTermLabel.Size = new System.Drawing.Size(0, 13);
            this.SearchTermLabel.TabIndex = 1;
            //
            // SearchTerm
            // 
            this.SearchTerm.Location = new System.Drawing.Point(10, 27);
            this.SearchTerm.Name = "SearchTerm";
            this.SearchTerm.Size = new System.Drawing.Size(155, 20);
            this.SearchTerm.TabIndex = 0;
            this.SearchTerm.Tag = "";
            // 
            // SearchObjectLabel
            // 
            this.SearchObjectLabel.AutoSize = true;
            this.SearchObjectLabel.Location = new System.Drawing.Point(7, 58);
            this.SearchObjectLabel.Name = "SearchObjectLabel";
            this.SearchObjectLabel.Size = new System.Drawing.Size(0, 13);
            this.SearchObjectLabel.TabIndex = 2;
            // 
            // SearchObject
            // 
            this.SearchObject.DisplayMember = "name";
            this.SearchObject.FormattingEnabled = true;
            this.SearchObject.Location = new System.Drawing.Point(10, 75);
            this.SearchObject.Name = "SearchObject";
            this.SearchObject.Size = new System.Drawing.Size(155, 21);
            this.SearchObject.TabIndex = 3;
            this.SearchObject.ValueMember = "value";
            this.SearchObject.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // Results
            // 
            this.Results.AutoSize = true;
            this.Results.Location = new System.Drawing.Point(171, 12);
            this.Results.Name = "Results";
            this.Results.Size = new System.Drawing.Size(72, 13);
            this.Results.TabIndex = 4;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(10, 166);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(155, 23);
            this.btnSearch.TabIndex = 6;
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnSynchronize
            // 
            this.btnSynchronize.Location = new System.Drawing.Point(968, 432);
            this.btnSynchronize.Name = "btnSynchronize";
            this.btnSynchronize.Size = new System.Drawing.Size(138, 23);
            this.btnSynchronize.TabIndex = 7;
            this.btnSynchronize.UseVisualStyleBackColor = true;
            this.btnSynchronize.Click += new System.EventHandler(this.button2_Click);
            // 
            // MailText
            // 
            this.MailText.Location = new System.Drawing.Point(13, 227);
            this.MailText.Multiline = true;
            this.MailText.Name = "MailText";
            this.MailText.Size = new System.Drawing.Size(152, 194);
            this.MailText.TabIndex = 8;
            // 
            // mailLabel
            // 
            this.mailLabel.AutoSize = true;
            this.mailLabel.Location = new System.Drawing.Point(10, 208);
            this.mailLabel.Name = "mailLabel";
            this.mailLabel.Size = new System.Drawing.Size(60, 13);
            this.mailLabel.TabIndex = 10;
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.customerId,
            this.customerName,
            this.kmaId,
            this.customerEmployeeName,
            this.projectId,
            this.projectName,
            this.taskId,
            this.taskName,
            this.opportunityId,
            this.opportunityName,
            this.opportunityEmployeeId,
            this.opportunityEmployeeName,
            this.supplierId,
            this.supplierName,
            this.supplierEmployeeId,
            this.supplierEmployeeName});
            this.dataGridView.Location = new System.Drawing.Point(173, 27);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.Size = new System.Drawing.Size(933, 394);
            this.dataGridView.TabIndex = 11;
            // 
            // customerId
            // 
            this.customerId.Name = "customerId";
            this.customerId.ReadOnly = true;
            this.customerId.Visible = false;
            // 
            // customerName
            // 
            this.customerName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.customerName.Name = "customerName";
            this.customerName.ReadOnly = true;
            this.customerName.Visible = this.showCustomer || this.showProject;
            // 
            // kmaId
            // 
            this.kmaId.Name = "kmaId";
            this.kmaId.ReadOnly = true;
            this.kmaId.Visible = false;
            // 
            // customerEmployeeName
            // 
            this.customerEmployeeName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.customerEmployeeName.Name = "customerEmployeeName";
            this.customerEmployeeName.ReadOnly = true;
            this.customerEmployeeName.Visible = this.showCustomer;
            // 
            // projectId
            // 
            this.projectId.Name = "projectId";
            this.projectId.ReadOnly = true;
            this.projectId.Visible = false;
            // 
            // projectName
            // 
            this.projectName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.projectName.Name = "projectName";
            this.projectName.ReadOnly = true;
            this.projectName.Visible = this.showProject;
            // 
            // taskId
            // 
            this.taskId.Name = "taskId";
            this.taskId.ReadOnly = true;
            this.taskId.Visible = false;
            // 
            // taskName
            // 
            this.taskName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.taskName.Name = "taskName";
            this.taskName.ReadOnly = true;
            this.taskName.Visible = this.showProject;
            // 
            // opportunityId
            // 
            this.opportunityId.Name = "opportunityId";
            this.opportunityId.ReadOnly = true;
            this.opportunityId.Visible = false;
            // 
            // opportunityName
            // 
            this.opportunityName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.opportunityName.Name = "opportunityName";
            this.opportunityName.ReadOnly = true;
            this.opportunityName.Visible = this.showOpportunity;
            // 
            // opportunityEmployeeId
            // 
            this.opportunityEmployeeId.Name = "opportunityEmployeeId";
            this.opportunityEmployeeId.ReadOnly = true;
            this.opportunityEmployeeId.Visible = false;
            // 
            // opportunityEmployeeName
            // 
            this.opportunityEmployeeName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.opportunityEmployeeName.Name = "opportunityEmployeeName";
            this.opportunityEmployeeName.ReadOnly = true;
            this.opportunityEmployeeName.Visible = this.showOpportunity;
            // 
            // supplierId
            // 
            this.supplierId.Name = "supplierId";
            this.supplierId.ReadOnly = true;
            this.supplierId.Visible = false;
            // 
            // supplierName
            // 
            this.supplierName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.supplierName.Name = "supplierName";
            this.supplierName.ReadOnly = true;
            this.supplierName.Visible = showSupplier;
            // 
            // supplierEmployeeId
            // 
            this.supplierEmployeeId.Name = "supplierEmployeeId";
            this.supplierEmployeeId.ReadOnly = true;
            this.supplierEmployeeId.Visible = false;
            // 
            // supplierEmployeeName
            // 
            this.supplierEmployeeName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.supplierEmployeeName.Name = "supplierEmployeeName";
            this.supplierEmployeeName.ReadOnly = true;
            this.supplierEmployeeName.Visible = this.showSupplier;
            // 
            // SearchFieldLabel
            // 
            this.SearchFieldLabel.AutoSize = true;
            this.SearchFieldLabel.Location = new System.Drawing.Point(10, 109);
            this.SearchFieldLabel.Name = "SearchFieldLabel";
            this.SearchFieldLabel.Size = new System.Drawing.Size(49, 13);
            this.SearchFieldLabel.TabIndex = 12;
            // 
            // SearchField
            // 
            this.SearchField.DisplayMember = "name";
            this.SearchField.FormattingEnabled = true;
            this.SearchField.Location = new System.Drawing.Point(10, 126);
            this.SearchField.Name = "SearchField";
            this.SearchField.Size = new System.Drawing.Size(155, 21);
            this.SearchField.TabIndex = 13;
            this.SearchField.ValueMember = "value";
            // 
            // SearchForm
            // 
            this.Text = resources.GetString("SearchMask");
            this.SearchFieldLabel.Text = resources.GetString("SearchField");
            this.SearchObjectLabel.Text = resources.GetString("SearchObject");
            this.Results.Text = resources.GetString("Results");
            this.btnSearch.Text = resources.GetString("Search");
            this.btnSynchronize.Text = resources.GetString("Synchronize");
            this.mailLabel.Text = resources.GetString("EMailText");
            this.SearchTermLabel.Text = resources.GetString("SearchTerm");
            this.customerName.HeaderText = resources.GetString("CustomerName");
            this.customerEmployeeName.HeaderText = resources.GetString("CustomerEmployeeName");
            this.projectName.HeaderText = resources.GetString("ProjectName");
            this.taskName.HeaderText = resources.GetString("TaskName");
            this.opportunityName.HeaderText = resources.GetString("OpportunityName");
            this.opportunityEmployeeName.HeaderText = resources.GetString("OpportunityEmployeeName");
            this.supplierName.HeaderText = resources.GetString("SupplierName");
            this.supplierEmployeeName.HeaderText = resources.GetString("SupplierEmployeeName");
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1118, 464);
            this.Controls.Add(this.SearchTerm);
            this.Controls.Add(this.SearchTermLabel);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.mailLabel);
            this.Controls.Add(this.MailText);
            this.Controls.Add(this.btnSynchronize);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.Results);
            this.Controls.Add(this.SearchObject);
            this.Controls.Add(this.SearchObjectLabel);
            this.Controls.Add(this.SearchFieldLabel);
            this.Controls.Add(this.SearchField);
            this.Name = "SearchForm";
            this.Load += new System.EventHandler(this.SearchForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
