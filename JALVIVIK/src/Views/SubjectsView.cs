/*
 * Shows a dialog of subjects as checkable rows and reports each row's checked state back to the
 * presenter. The Subjects setter adds unchecked rows. CursoMaterias must be set afterwards,
 * because it finds existing rows by area name and marks them as assigned. Curso must be set before
 * the user selects a row, since the selection and checkbox handlers read its level. For a "1SEC"
 * course, selecting a subject whose abbreviation is in tecnicas shows a checkbox that edits that
 * row's AreaTecnica flag. Save passes control to the presenter, which reads SubjectsAsign.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JALVIVIK.Models.DataModels;
using Powersoft.Controls.Toolkit;
using JALVIVIK.Presentation.Models;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views.ViewContracts;


namespace JALVIVIK.Presentation.Views
{
    internal class SubjectsView : PowersoftForm, ISubjectsView
    {  
    	/// <summary>
    	/// Subject abbreviations that may carry the technical-area flag; they are checked only when
    	/// the course level is "1SEC".
    	/// </summary>
    	readonly string[] tecnicas = new string[]{ "REL","DIBT","ARTP","EMPR"};
    	SubjectsPresenter presenter;
    	Curso curso;
    	IContainer components;
    	PowersoftCheckedListBox checkedListBoxComplex1;
    	PowersoftCheckButton buttonCancel;
    	PowersoftCheckButton buttonSave;
    	PowersoftCheckBox checkBoxTecnica;
    	
    	public SubjectsView()
    	{
    		InitializeComponent();
    	}
    	
    	#region ISubjectView members

    	public Curso Curso { get { return this.curso; } set { this.curso = value; } }
    	
    	/// <summary>
    	/// Copies each row's current check state into its ItemSubject before returning it, so the
    	/// returned objects are the list's own items. Every row is included, checked or not.
    	/// </summary>
    	public List<ItemSubject> SubjectsAsign
    	{
    		get{
    		    var ret = new List<ItemSubject>();
    		    for (var i = 0; i < checkedListBoxComplex1.Items.Count; i++)
    		    {
    		    	var item = checkedListBoxComplex1.Items[i] as ItemSubject;
    		    	item.ItemChecked = checkedListBoxComplex1.GetItemChecked(i);
    		        ret.Add(item);
    		    }
    		        return ret;
    		}
    	}

    	/// <summary>
    	/// Adds rows without clearing existing ones, so each call appends another full set.
    	/// </summary>
    	public IList<Subjects> Subjects
    	{
    		set{
    			foreach (var s in value)
    				checkedListBoxComplex1.Items.Add(new ItemSubject {Subjec = s,CursoMateria = null, Text = s.Area, Asignado = false, ItemChecked = false, AreaTecnica = false});
    		}
    	}
    	public IList<CursoMateria> CursoMaterias
    	{
    		set{
    			foreach (var cm in value)
    			{
    				// Matches by display text, so the first row whose text equals the area
    				// name is taken; a subject missing from the list is skipped silently.
    				int index = this.checkedListBoxComplex1.ListBox.FindStringExact(cm.materia.area);
    				if( index != -1)
    				{
    					checkedListBoxComplex1.SetItemChecked(index, true);
    					var item = checkedListBoxComplex1.Items[index] as ItemSubject;
    					// After this suffix the row's text no longer equals the bare area name, so
    					// a second CursoMateria with the same area matches another row or none.
    					item.Text += " (asignado)";
    					item.Asignado = true;
    					item.CursoMateria = cm;
    					item.AreaTecnica = cm.AreaTecnica;
    				}
    			}
    			
    		}
    	}

    	/// <summary>
    	/// The checkbox starts hidden; only selecting a technical subject in a "1SEC" course shows
    	/// it.
    	/// </summary>
    	public void SetController(SubjectsPresenter presenter){ this.presenter = presenter; checkBoxTecnica.Visible = false; }
    	
    	void ButtonCancelClick(object sender, EventArgs e)
    	{
    		this.Close();
    	}
    	
    	public void OpenView()
    	{
    		ShowDialog();
    	}
    	
    	public void CloseView()
    	{
    		Close();
    	}
    	
    	#endregion
    	
    	void ButtonSave_Click(object sender, EventArgs e)
    	{
    		presenter.Save();
    	}
    	
    	/// <summary>
    	/// Also fires when the selection handler sets Checked in code, writing the value back to
    	/// whichever item is selected at that moment.
    	/// </summary>
    	void CheckBoxTecnica_CheckedChanged(object sender, EventArgs e)
    	{
			if( this.curso.nivel.abreviatura.Equals("1SEC") )
  			{
    			(checkedListBoxComplex1.SelectedItem as ItemSubject).AreaTecnica = checkBoxTecnica.Checked;
  			}
    	}

        void CheckedListBoxComplex1ValueChanged(object sender, EventArgs e)
    	{
    		
    	}
    	
    	/// <summary>
    	/// Re-syncs the technical-area checkbox with the newly selected row. Only "1SEC" courses
    	/// are handled; for other levels the checkbox keeps its earlier state.
    	/// </summary>
    	void CheckedListBoxComplex1SelectedIndexChanged(object sender, EventArgs e)
    	{
    		// activar checkbox para seleccion de areas tecnicas
			if( this.curso.nivel.abreviatura.Equals("1SEC") )
			{
  				var item = checkedListBoxComplex1.SelectedItem as ItemSubject;
  				if( tecnicas.Contains( item.Subjec.Abreviatura) )
  				{
  					// Already-assigned subjects show their flag but cannot change it.
  					checkBoxTecnica.Enabled = ! item.Asignado;
  					checkBoxTecnica.Checked = item.AreaTecnica;
  					checkBoxTecnica.Visible = true;
  				}
  				else
  				{
  					checkBoxTecnica.Enabled = true;
  					// If the box was checked, clearing it raises CheckedChanged, which sets
  					// AreaTecnica to false on the newly selected non-technical item.
  					checkBoxTecnica.Checked = false;
  					checkBoxTecnica.Visible = false;
  				}
			}
    	}
    	
    	protected override void Dispose(bool disposing)
    	{
    		if (disposing && components != null)
    		{
    			components.Dispose();
    		}
    		base.Dispose(disposing);
    	}
    	
    	void InitializeComponent()
    	{
    		this.checkedListBoxComplex1 = new PowersoftCheckedListBox();
    		this.buttonCancel = new PowersoftCheckButton();
    		this.buttonSave = new PowersoftCheckButton();
    		this.checkBoxTecnica = new PowersoftCheckBox();
    		this.SuspendLayout();
    		this.checkedListBoxComplex1.BackStyle = (PaletteBackStyle)38;
    		this.checkedListBoxComplex1.CheckOnClick = true;
    		this.checkedListBoxComplex1.Dock = DockStyle.Top;
    		this.checkedListBoxComplex1.Location = new Point(0, 0);
    		this.checkedListBoxComplex1.Name = "checkedListBoxComplex1";
    		this.checkedListBoxComplex1.Size = new Size(584, 430);
    		this.checkedListBoxComplex1.TabIndex = 0;
    		this.checkedListBoxComplex1.SelectedValueChanged += new EventHandler(this.CheckedListBoxComplex1ValueChanged);
    		this.checkedListBoxComplex1.SelectedIndexChanged += new EventHandler(this.CheckedListBoxComplex1SelectedIndexChanged);
    		this.buttonCancel.Location = new Point(482, 444);
    		this.buttonCancel.Name = "buttonCancel";
    		this.buttonCancel.Size = new Size(90, 25);
    		this.buttonCancel.TabIndex = 3;
    		this.buttonCancel.Values.Text = "Cancelar";
    		this.buttonCancel.Click += new EventHandler(this.ButtonCancelClick);
    		this.buttonSave.Location = new Point(386, 444);
    		this.buttonSave.Name = "buttonSave";
    		this.buttonSave.Size = new Size(90, 25);
    		this.buttonSave.TabIndex = 6;
    		this.buttonSave.Values.Text = "Guardar";
    		this.buttonSave.Click += new EventHandler(this.ButtonSave_Click);
    		this.checkBoxTecnica.Location = new Point(22, 444);
    		this.checkBoxTecnica.Name = "checkBoxTecnica";
    		this.checkBoxTecnica.Size = new Size(153, 20);
    		this.checkBoxTecnica.TabIndex = 7;
    		this.checkBoxTecnica.Values.Text = "Área técnica";
    		this.checkBoxTecnica.CheckedChanged += new EventHandler(this.CheckBoxTecnica_CheckedChanged);
    		this.AutoScaleDimensions = new SizeF(6F, 13F);
    		this.AutoScaleMode = AutoScaleMode.Font;
    		this.ClientSize = new Size(584, 481);
    		this.Controls.Add(this.checkBoxTecnica);
    		this.Controls.Add(this.buttonSave);
    		this.Controls.Add(this.buttonCancel);
    		this.Controls.Add(this.checkedListBoxComplex1);
    		this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
    		this.Name = "SubjectsView";
    		this.StartPosition = FormStartPosition.CenterParent;
    		this.Text = "Materias";
    		this.ResumeLayout(false);
    		this.PerformLayout();
    	}
    }
}
