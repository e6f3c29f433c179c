/*
 * Lists a directory entry's attribute names in a details view, each beside the text that
 * Utility.getAttributeValue returns for it, sorted by name without regard to case. Rows appear
 * only when startLoad runs, and it reads the entry passed to it, not the one given to the
 * constructor. Each call clears the list first, so a second call replaces the rows. A null entry
 * leaves the list empty, and an exception is logged and stops the fill, keeping the rows added
 * before it.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Drawing;
using System.Windows.Forms;
using PrinoVex.Migration.ADBrowser;

namespace ADManager
{
    /// <summary>
    /// Lists every attribute of a user's directory entry with its value.
    /// </summary>
    public class UserHTMLFormControl : UserControl
    {
        public const string CLASS_NAME = "UserHTMLFormControl";
        public static Logger.ExceptionLogger m_objLogFile = new Logger.ExceptionLogger("");

        private DirectoryEntry m_dirEntry;
        private Utility m_Utility;

        private System.ComponentModel.IContainer components = null;
        internal ListView listView_Attributes;
        private ColumnHeader columnHeader_Attribute;
        private ColumnHeader columnHeader_Value;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="p_dirEntry">Directory entry of the user</param>
        public UserHTMLFormControl(DirectoryEntry p_dirEntry)
        {
            m_dirEntry = p_dirEntry;
            m_Utility = new Utility();
            InitializeComponent();
        }

        /// <summary>
        /// Fills the list with the attributes of the entry
        /// </summary>
        /// <param name="p_dirEntry">Directory entry of the user</param>
        public void startLoad(DirectoryEntry p_dirEntry)
        {
            try
            {
                listView_Attributes.Items.Clear();
                if (p_dirEntry != null)
                {
                    // The names are copied into a list first because the property name collection
                    // has no sort of its own.
                    List<string> propertyNames = new List<string>();
                    foreach (string propertyName in p_dirEntry.Properties.PropertyNames)
                    {
                        propertyNames.Add(propertyName);
                    }
                    // OrdinalIgnoreCase orders cn, displayName, mail and sAMAccountName in that
                    // order, whatever order the entry enumerates them in.
                    propertyNames.Sort(StringComparer.OrdinalIgnoreCase);

                    foreach (string propertyName in propertyNames)
                    {
                        listView_Attributes.Items.Add(new ListViewItem(new string[] { propertyName, m_Utility.getAttributeValue(p_dirEntry, propertyName) }));
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "startLoad", ex);
            }
        }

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
            this.listView_Attributes = new ListView();
            this.columnHeader_Attribute = new ColumnHeader();
            this.columnHeader_Value = new ColumnHeader();
            this.SuspendLayout();
            // 
            // listView_Attributes
            // 
            this.listView_Attributes.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader_Attribute,
            this.columnHeader_Value});
            this.listView_Attributes.Dock = DockStyle.Fill;
            this.listView_Attributes.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.listView_Attributes.FullRowSelect = true;
            this.listView_Attributes.GridLines = true;
            this.listView_Attributes.LabelEdit = false;
            this.listView_Attributes.Name = "listView_Attributes";
            this.listView_Attributes.TabIndex = 0;
            this.listView_Attributes.View = View.Details;
            // 
            // columnHeader_Attribute
            // 
            this.columnHeader_Attribute.Text = "Attribute";
            this.columnHeader_Attribute.Width = 180;
            // 
            // columnHeader_Value
            // 
            this.columnHeader_Value.Text = "Value";
            this.columnHeader_Value.Width = 400;
            // 
            // UserHTMLFormControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.listView_Attributes);
            this.Name = "UserHTMLFormControl";
            this.Size = new Size(488, 393);
            this.ResumeLayout(false);
        }
    }
}
