/*
 * Shows a Hashtable as editable name/value rows in a grid and writes the user's edits back into
 * that same table when Save is clicked. The Properties setter fills the grid after construction,
 * tagging each row with its original key. Deletions are collected as they happen, and the save
 * handler then removes deleted and renamed keys before adding or updating one entry per named row.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JALVIVIK.Models;

#endregion

namespace JALVIVIK.Presentation.Views
{
    public class DSEditorProperties : Form
    {
        /// <summary>
        /// Names of rows the user deleted, collected by the UserDeletingRow handler and removed
        /// from the table on save.
        /// </summary>
        private readonly List<string> _lstKeyDel = new List<string>();
        /// <summary>
        /// The caller's own table; save changes it in place, so the caller sees the edits after the
        /// form closes.
        /// </summary>
        private Hashtable _properties;
        private IContainer components;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn valueDataGridViewTextBoxColumn;
        private Button btnSave;

        public DSEditorProperties()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Write-only. Each row's Tag keeps the original key so save can tell when its name cell
        /// was edited.
        /// </summary>
        public Hashtable Properties
        {
            set
            {
                _properties = value;

                foreach (DictionaryEntry item in _properties)
                {
                    int index = dataGridView1.Rows.Add(item.Key, item.Value);
                    dataGridView1.Rows[index].Tag = item.Key;
                }
            }
        }

        private void Btn_save(object sender, EventArgs e)
        {
            foreach (var item in _lstKeyDel)
            {
                _properties.Remove(item);
            }
            // Rename pass: a row tagged "a" whose name now reads "b" removes "a" here, and the
            // next loop stores "b". Rows the user added have no Tag and are skipped.
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                if (row.Tag != null && !row.Tag.Equals(row.Cells["name"].Value))
                    _properties.Remove(row.Tag);
            }
            // Skips the new-row placeholder and unnamed rows. Keys are stored as the name's string
            // and values through Convert.ToString, so a later row with the same name overwrites an
            // earlier one.
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                if (!row.IsNewRow && row.Cells["name"].Value != null)
                {
                    if (_properties.Contains(row.Cells["name"].Value.ToString()))
                        _properties[row.Cells["name"].Value.ToString()] = Convert.ToString(row.Cells["value"].Value);
                    else
                        _properties.Add(row.Cells["name"].Value.ToString(), Convert.ToString(row.Cells["value"].Value));
                }
            }
            Close();
        }

        /// <summary>
        /// Runs before the grid removes the row, while its name cell can still be read. Unnamed
        /// rows record nothing.
        /// </summary>
        private void DataGridViewOne_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            if (e.Row.Cells["name"].Value != null)
                _lstKeyDel.Add(e.Row.Cells["name"].Value.ToString());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Inicializar componentes

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            dataGridView1 = new DataGridView();
            nameDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            valueDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            btnSave = new Button();
            ((ISupportInitialize)dataGridView1).BeginInit();
            SuspendLayout();
            // 
            // dataGridView1
            // 
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Columns.AddRange(new DataGridViewColumn[]{
                nameDataGridViewTextBoxColumn,
                valueDataGridViewTextBoxColumn});
            dataGridView1.Location = new Point(12, 12);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.Size = new Size(245, 387);
            dataGridView1.TabIndex = 0;
            dataGridView1.UserDeletingRow += new DataGridViewRowCancelEventHandler(DataGridViewOne_UserDeletingRow);
            // 
            // name
            // 
            nameDataGridViewTextBoxColumn.HeaderText = Language.Column;
            nameDataGridViewTextBoxColumn.Name = "name";
            // 
            // value
            // 
            valueDataGridViewTextBoxColumn.HeaderText = Language.Value;
            valueDataGridViewTextBoxColumn.Name = "value";
            // 
            // btnSave
            // 
            btnSave.Location = new Point(182, 415);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(75, 23);
            btnSave.TabIndex = 1;
            btnSave.Text = Language.Save;
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += new EventHandler(Btn_save);
            // 
            // DSEditorProperties
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(271, 450);
            Controls.Add(btnSave);
            Controls.Add(dataGridView1);
            FormBorderStyle = FormBorderStyle.Fixed3D;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DSEditorProperties";
            Text = "DSEdtitorProperties";
            ((ISupportInitialize)dataGridView1).EndInit();
            ResumeLayout(false);

        }

        #endregion
    }
}
