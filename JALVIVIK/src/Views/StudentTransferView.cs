/*
 * Shows a modal tree of courses grouped under level nodes so the user can pick a destination
 * course. The caller sets SourceCourse, fills Cursos, calls OpenViewDialog and then reads
 * DestinationCourse after an OK result. Level nodes carry the level in Tag and course nodes carry
 * the Curso, which is how a real selection is told apart.
 */
using System;

using Powersoft.Controls.Toolkit;

using JALVIVIK.Presentation.Views.ViewContracts;

using JALVIVIK.Models.DataModels;

namespace JALVIVIK.Presentation.Views
{
	public class StudentTransferView : PowersoftForm, IStudentTransferView, IDialogView
	{
		/// <summary>
		/// Must be set before Cursos, because the setter calls Equals on it.
		/// </summary>
		private string sourceCourse;
		private Curso destinationCourse;

		private System.ComponentModel.IContainer components;
		private PowersoftLabel labelSelectCourse;
		private PowersoftTreeView treeViewCourses;
		private PowersoftButton buttonCancel;
		private PowersoftButton buttonAccept;

		public System.Collections.Generic.IList<Curso> Cursos
		{
			set
			{
				foreach (Curso key in value)
				{
					// Nodes are looked up by Name, so each abbreviation gets one level node.
					if (this.treeViewCourses.Nodes[key.nivel.abreviatura] == null)
					{
						var node = new System.Windows.Forms.TreeNode
						{
							Text = key.nivel.abreviatura,
							Name = key.nivel.abreviatura,
							Tag = key.nivel
						};
						this.treeViewCourses.Nodes.Add(node);
					}
					// For example, grado 3 and paralelo A give the text 3 " " A.
					var courseName = "" + key.grado + " \" \" " + key.paralelo;
					// Skips the source course and any course already present under that level.
					if ((!this.sourceCourse.Equals(courseName)) && (this.treeViewCourses.Nodes[key.nivel.abreviatura].Nodes[courseName] == null))
					{
						var courseNode = new System.Windows.Forms.TreeNode
						{
							Text = courseName,
							Name = courseName,
							Tag = key
						};
						this.treeViewCourses.Nodes[key.nivel.abreviatura].Nodes.Add(courseNode);
					}
				}
				this.treeViewCourses.ExpandAll();
			}
		}

		public string SourceCourse
		{
			set
			{
				this.sourceCourse = value;
			}
		}

		public Curso DestinationCourse
		{
			// The course accepted in the dialog: a closed dialog's tree may have lost its selection.
			get
			{
				return this.destinationCourse;
			}
		}

		public System.Windows.Forms.DialogResult OpenViewDialog()
		{
			return base.ShowDialog();
		}

		public StudentTransferView()
		{
			this.InitializeComponent();
		}

		private void buttonAccept_Click(object sender, EventArgs e)
		{
			var selectedNode = this.treeViewCourses.SelectedNode;
			var tag = selectedNode == null ? null : selectedNode.Tag as Curso;
			if (tag == null)
			{
				PowersoftMessageBox.Show(this, "Debe seleccional un curso de la lista; los nodos padres son niveles y no son válidos para \nla transferencia de estudiantes.", "ERROR", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				return;
			}
			// On a modal form, setting DialogResult closes it. The error branch above leaves the
			// dialog open.
			this.destinationCourse = tag;
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			base.Close();
		}

		/// <summary>
		/// Releases the designer container's components before the form itself is disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls and attaches the Accept and Cancel click handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelSelectCourse = new PowersoftLabel();
			this.treeViewCourses = new PowersoftTreeView();
			this.buttonCancel = new PowersoftButton();
			this.buttonAccept = new PowersoftButton();
			this.SuspendLayout();
			this.labelSelectCourse.Location = new System.Drawing.Point(11, 13);
			this.labelSelectCourse.Name = "labelSingleTile1";
			this.labelSelectCourse.Size = new System.Drawing.Size(118, 20);
			this.labelSelectCourse.TabIndex = 0;
			this.labelSelectCourse.Values.Text = "Seleccione el curso:";
			this.treeViewCourses.Location = new System.Drawing.Point(11, 39);
			this.treeViewCourses.Name = "powersoftTreeView1";
			this.treeViewCourses.Size = new System.Drawing.Size(321, 283);
			this.treeViewCourses.TabIndex = 1;
			this.buttonCancel.Location = new System.Drawing.Point(262, 329);
			this.buttonCancel.Name = "powersoftButton1";
			this.buttonCancel.Size = new System.Drawing.Size(70, 25);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Values.Text = "Cancelar";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			this.buttonAccept.Location = new System.Drawing.Point(186, 329);
			this.buttonAccept.Name = "powersoftButton2";
			this.buttonAccept.Size = new System.Drawing.Size(70, 25);
			this.buttonAccept.TabIndex = 3;
			this.buttonAccept.Values.Text = "Aceptar";
			this.buttonAccept.Click += new System.EventHandler(this.buttonAccept_Click);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(344, 361);
			this.Controls.Add(this.buttonAccept);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.treeViewCourses);
			this.Controls.Add(this.labelSelectCourse);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "StudentTransferView";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Transferencias de estudiantes";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
