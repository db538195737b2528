/*
 * A dialog that shows a list of strings and returns the user's selection. The caller fills Items,
 * may set Prompt and SelectedItems, then shows the form. After it closes with OK, from the OK
 * button or a double-click, the caller reads SelectedItems. Several entries can be picked, and
 * entries come back as their ToString text.
 */
using Encom.Core;
using MapInfo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace TableStructureCompare
{
    public class SelectForm : Form
    {
        private System.ComponentModel.IContainer components = null;

        public SelectForm()
        {
            InitializeComponent();
            this.Text = Resource.SelectTable;
            this.groupBoxSelect.Text = Resource.SelectTables;
        }
        
        public string Prompt
        {
            get 
            {
                return this.Text;
            }
            set
            {
                Text = value;
                // Writes both the window title and the group box caption, while the getter reads
                // only the title.
                groupBoxSelect.Text = value;
            }
        }
        
        public string[] Items
        {
            get
            {
                string[] items = new string[listBox.Items.Count];
                for (int i = 0; i < items.Length; i++)
                {
                    items[i] = listBox.Items[i].ToString();
                }
                return items;
            }
            set
            {
                // AddRange appends, so setting Items twice keeps the earlier entries as well.
                listBox.Items.AddRange(value);
            }
        }

        public string[] SelectedItems
        {
            get
            {
                string[] items = new string[listBox.SelectedItems.Count];
                for (int i = 0; i < items.Length; i++)
                {
                    items[i] = listBox.SelectedItems[i].ToString();
                }
                return items;
            }
            set
            {
                // Fill Items first, since this marks entries that are already in the list.
                for (int i = 0; i < value.Length; i++)
                {
                    listBox.SelectedItems.Add(value[i]);
                }
            }
        }

        private void listBox_DoubleClick(object sender, EventArgs e)
        {
            // Setting DialogResult before Close makes ShowDialog return OK, so a double-click
            // confirms just as the OK button does.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Load runs when the dialog is shown and sets the button texts; the default captions are
        /// set in the constructor, so a Prompt set beforehand stands.
        /// </summary>
        private void SelectForm_Load(object sender, EventArgs e)
        {
            this.okBtn.Text = Resource.OKStr;
            this.cancelBtn.Text = Resource.CancelStr;
        }

        #region Windows Form Controls

        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.Button okBtn;
        private System.Windows.Forms.ListBox listBox;
        private System.Windows.Forms.GroupBox groupBoxSelect;
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The buttons close the dialog through their DialogResult values. Their captions from
        /// ApplyResources are later replaced in SelectForm_Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectForm));
            this.cancelBtn = new System.Windows.Forms.Button();
            this.okBtn = new System.Windows.Forms.Button();
            this.listBox = new System.Windows.Forms.ListBox();
            this.groupBoxSelect = new System.Windows.Forms.GroupBox();
            this.groupBoxSelect.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelBtn
            // 
            resources.ApplyResources(this.cancelBtn, "cancelBtn");
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // okBtn
            // 
            resources.ApplyResources(this.okBtn, "okBtn");
            this.okBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okBtn.Name = "okBtn";
            this.okBtn.UseVisualStyleBackColor = true;
            // 
            // listBox
            // 
            resources.ApplyResources(this.listBox, "listBox");
            this.listBox.FormattingEnabled = true;
            this.listBox.Name = "listBox";
            this.listBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBox.DoubleClick += new System.EventHandler(this.listBox_DoubleClick);
            // 
            // groupBoxSelect
            // 
            resources.ApplyResources(this.groupBoxSelect, "groupBoxSelect");
            this.groupBoxSelect.Controls.Add(this.listBox);
            this.groupBoxSelect.Name = "groupBoxSelect";
            this.groupBoxSelect.TabStop = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxSelect);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.okBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "SelectForm";
            this.Load += new System.EventHandler(SelectForm_Load);
            this.groupBoxSelect.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
