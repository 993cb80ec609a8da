/*
 * Opens, focuses and closes tabbed pages in the form's workspaces, driven by clicks in the course
 * tree views. A mouse click on a course or course-subject node either reselects the page whose
 * Name equals the node's Name or builds a new page that hosts a student, grade-book or attendance
 * control. The control's presenter is stored in the page's Tag. AfterSelect handlers only reselect
 * pages that already exist. Each page's custom close button goes through CloseForm, which may ask
 * to save, picks the owning workspace from the presenter type in Tag and disposes the page; the
 * tree node font is then reset. Tab-change and toolbar handlers dispatch on the presenter held by
 * ActivePageRegistro.Tag.
 */
using System;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Powersoft.Controls.Docking;
using Powersoft.Controls.Navigator;
using Powersoft.Controls.Toolkit;
using Powersoft.Controls.Workspace;
using CP.Core.Interfaces;
using JALVIVIK.Infrastructure;
using JALVIVIK.Infrastructure.EAggregator;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views.ViewContracts;
using JALVIVIK.Models.DataModels;
using System.ComponentModel.Design;
using Powersoft.Controls.Ribbon;
using JALVIVIK.Models;
using Powersoft.Components;
using JALVIVIK.Presentation.Views.Wizard;
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Views
{
    public partial class MainView : PowersoftForm, IMainView, IHost
    {
        /// <summary>
        /// Selection alone never creates a page: arrow-key navigation over a course that was never
        /// clicked leaves the open pages as they are.
        /// </summary>
        private void Courses_TreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag is Curso)
            {
                var cell = workspaceRegistro.ActiveCell;
                // ActiveCell is null when the workspace holds no cell; an empty cell is appended
                // to the root before the lookup, even if no page ends up matching.
                if (cell == null)
                {
                    cell = new PowersoftWorkspaceCell();
                    workspaceRegistro.Root.Children.Add(cell);
                }
                string name = e.Node.Name;
                // Page Name is set from the tree node's Name when the page is created, so the node
                // name works as the lookup key; with duplicates, FirstOrDefault returns the first
                // page in AllPages order.
                var activePage = workspaceRegistro.AllPages().FirstOrDefault(p => p.Name == name);
                if (activePage is not null)
                {
                    cell.SelectedPage = activePage;
                }
            }
        }
        /// <summary>
        /// Open-or-focus: an existing page with the node's name is selected, otherwise a student
        /// page is built, added to the cell and selected.
        /// </summary>
        private void Courses_TreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Tag is Curso curso)
            {
                var cell = workspaceRegistro.ActiveCell;
                if (cell == null)
                {
                    cell = new PowersoftWorkspaceCell();
                    workspaceRegistro.Root.Children.Add(cell);
                }
                string name = e.Node.Name;
                var activePage = workspaceRegistro.AllPages().FirstOrDefault(p => p.Name == name);
                if (activePage is not null)
                {
                    cell.SelectedPage = activePage;
                }
                else
                {
                    // Needs an abbreviation of at least three characters, or Substring throws. For
                    // example, abbreviation "PRIM", paralelo "A" and a grado that AppData.Grados
                    // maps to some label G give "PRI-G-A".
                    string Title = $"{curso.nivel.abreviatura.Substring(0, 3)}-{AppData.Grados[curso.grado]}-{curso.paralelo}";
                    // The control shares the form's command, message service and event aggregator,
                    // so its actions go through the same channels as the rest of the form.
                    var studentControl = new StudentControl
                    {
                        Command = SubjectCommand,
                        Message = MessageService,
                        Aggregator = EventAggregator,
                        Curso = curso
                    };
                    var presenter = new StudentPresenter(studentControl);
                    activePage = CreateAndAssignPage(Title, studentControl, name, curso);
                    studentControl.Page = activePage;
                    // The presenter in Tag is what CloseForm inspects later; a StudentPresenter
                    // matches none of its typed branches, so the page is removed from
                    // workspaceRegistro.
                    activePage.Tag = presenter;

                    // This Name is the key every later lookup compares against; TextDescription
                    // also holds it, and OnClosing_Click uses that to find the node again.
                    activePage.Name = name;
                    cell.Pages.Add(activePage);
                    cell.SelectedPage = activePage;
                }
                // Bold marks a node whose page has been opened; OnClosing_Click sets the font back
                // to regular.
                e.Node.NodeFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            }
        }
        public void MessageError(string message, string title)
        {
            // Shows an OK-only box with the Hand (error) icon, owned by this form so it stays in
            // front of it.
            PowersoftMessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        }
        public DialogResult MessageQuestion(string message, string title)
        {
            // Returns DialogResult.Yes or DialogResult.No.
            return PowersoftMessageBox.Show(this, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            
        }
        private void CourseSubject_TreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag is CursoMateria)
            {
                // This handler does nothing when no cell is active; it does not append a cell.
                if(workspaceNotaAsistencia.ActiveCell is not null)
                {
                    var _ = e.Node.Tag as CursoMateria;
                    string name = e.Node.Name;
                    var activepage = workspaceNotaAsistencia.AllPages().FirstOrDefault(p => p.Name == name);
                    if (activepage is not null)
                    {
                        workspaceNotaAsistencia.ActiveCell.SelectedPage = activepage;
                    }
                }   
            }
        }
        /// <summary>
        /// Same open-or-focus pattern as the course tree, but the control depends on the course
        /// level: "INI" courses get the initial-level notebook and all other levels get the regular
        /// notebook.
        /// </summary>
        private void CourseSubject_TreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Tag is CursoMateria asignature)
            {
                var cell = workspaceNotaAsistencia.ActiveCell;
                if (cell == null)
                {
                    cell = new PowersoftWorkspaceCell();
                    workspaceNotaAsistencia.Root.Children.Add(cell);
                }
                string name = e.Node.Name;
                var activepage = workspaceNotaAsistencia.AllPages().FirstOrDefault(p => p.Name == name);
                if (activepage is not null)
                {
                    cell.SelectedPage = activepage;
                }
                else
                {
                    string Title = string.Empty;
                    // Equals does an exact, case-sensitive match, so "ini" takes the
                    // regular-notebook branch.
                    if (asignature.curso.nivel.abreviatura.Equals("INI"))
                    {
                        // The initial-level title has no subject prefix, so two subjects of the
                        // same course get the same title, though their page Names still differ.
                        Title = $"{asignature.curso.nivel.abreviatura.Substring(0, 3)}-{AppData.Grados[asignature.curso.grado]}-{asignature.curso.paralelo}";
                        var noteBookInicialControl = new NoteBookInicialControl
                        {
                            CursoMateria = asignature,
                            SubjectCommand = SubjectCommand,
                            MessageService = MessageService,
                            EventAggregator = EventAggregator
                        };
                        var presenter = new NoteBookInicialPresenter(noteBookInicialControl);
                        activepage = CreateAndAssignPage(Title, noteBookInicialControl, name, asignature);
                        activepage.Tag = presenter;
                        noteBookInicialControl.Page = activepage;

                        activepage.Name = name;
                        cell.Pages.Add(activepage);
                        cell.SelectedPage = activepage;
                        // Subscribed after the page is selected. The handler reads
                        // ActivePageRegistro rather than this control, so it updates the buttons
                        // of whichever page is active.
                        noteBookInicialControl.TabChanged += NoteBookInicialTabChange;
                    }
                    else
                    {
                        // Regular books put the subject abbreviation first: subject "MAT", level
                        // "SECU", paralelo "B" and grado label G give "MAT-SEC-G-B".
                        Title = $"{asignature.materia.abreviatura}-{asignature.curso.nivel.abreviatura.Substring(0, 3)}-{AppData.Grados[asignature.curso.grado]}-{asignature.curso.paralelo}";
                        // The notebook receives serviceContainer through its constructor instead
                        // of having the services set as properties.
                        var noteBookControl = new NoteBookControl(serviceContainer) { CursoMateria = asignature };
                        var presenter = new NoteBookPresenter(noteBookControl);
                        activepage = CreateAndAssignPage(Title, noteBookControl, name, asignature);
                        activepage.Tag = presenter;
                        noteBookControl.Page = activepage;

                        activepage.Name = name;
                        cell.Pages.Add(activepage);
                        cell.SelectedPage = activepage;
                        noteBookControl.TabChanged += NoteBookTabChanged;
                    }
                }
                e.Node.NodeFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            }
        }
        /// <summary>
        /// Builds the page shell shared by every workspace. The title goes into Text and TextTitle,
        /// and the node name into TextDescription so that a close can locate the node later.
        /// </summary>
        private PowersoftPage CreateAndAssignPage(string title, Control control, string name, object tag)
        {
            PowersoftPage page = new()
            {
                Text = title,
                TextTitle = title,
                TextDescription = name,
            };
            // Removing the built-in close and drop-down buttons leaves the custom button spec as
            // the only way to close the page, so every close goes through CloseForm.
            page.ClearFlags(PowersoftPageFlags.HasCloseButton | PowersoftPageFlags.HasDropDownButton);
            // The button's Tag holds its page, which lets the shared OnClosing_Click recover the
            // page from sender.
            var mnuCerrar = new ButtonSpecAny
            {
                Tag = page,
                Type = PaletteButtonSpecStyle.Close
            };
            mnuCerrar.Click += new EventHandler(OnClosing_Click);
            page.ButtonSpecs.Add(mnuCerrar);
            // Fill docking makes the hosted control resize with the page.
            control.Dock = DockStyle.Fill;
            page.Controls.Add(control);
            return page;
        }
        /// <summary>
        /// Returns early when CloseForm reports a cancel. Otherwise the node to un-bold is chosen
        /// by the navigator page that is currently selected, not by the workspace the page came
        /// from.
        /// </summary>
        private void OnClosing_Click(object sender, EventArgs e)
        {
            var bs = (ButtonSpecAny)sender;
            if (CloseForm((PowersoftPage)bs.Tag))
                return;
            PowersoftPage x = (PowersoftPage)bs.Tag;
            if (navigatorRegistro.SelectedPage.Name.Equals("AsitenciaNotas"))
            {
                // Find with true searches every level of the tree; First throws
                // InvalidOperationException if no node has that name.
                var nodorigth = CourseSubject_TreeView.Nodes.Find(x.TextDescription, true).First();
                nodorigth.NodeFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular);
            }
            else if (navigatorRegistro.SelectedPage.Name.Equals("CuadroSabana"))
            {
                var nodorigth = Sabana_TreeView.Nodes.Find(x.TextDescription, true).First();
                nodorigth.NodeFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular);
                x.Dispose();
            }
            else if (navigatorRegistro.SelectedPage.Name.Equals("CentralizadorTrimestres"))
            {
                var nodorigth = CourseSubject_Centralizador_TreeView.Nodes.Find(x.TextDescription, true).First();
                nodorigth.NodeFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular);
            }
            else if (navigatorRegistro.SelectedPage.Name.Equals("page1"))
            {
                var nodorigth = courses_TreeView.Nodes.Find(x.TextDescription, true).First();
                nodorigth.NodeFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular);
            }
        }
        /// <summary>
        /// Searches only workspaceRegistro. Returns true after removing the page from its cell and
        /// disposing it, and false when no page has that name.
        /// </summary>
        public bool ClosePage2(string namePage)
        {
            if (workspaceRegistro.AllPages().FirstOrDefault(p => p.Name == namePage) is PowersoftPage page)
            {
                workspaceRegistro.CellForPage(page).Pages.Remove(page);
                page.Dispose();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns true only when the user picks Cancel; every other path, including a null page,
        /// returns false so the caller goes on to reset the tree node.
        /// </summary>
        private bool CloseForm(PowersoftPage page)
        {
            if (page is not null)
            {
                // A trailing '*' in the title marks unsaved changes. TrimEnd strips all trailing
                // asterisks so the prompt shows the bare book name.
                if (page.Text.EndsWith("*"))
                    switch (PowersoftMessageBox.Show(this, $"¿Deseas Guardar los cambios del Libro {page.Text.TrimEnd(new char[] { '*' })}?", "Guardar Cambios", MessageBoxButtons.YesNoCancel))
                    {
                        case DialogResult.Cancel:
                            return true;
                        case DialogResult.Yes:
                            {
                                // Calls the form-level presenter, not the presenter in page.Tag.
                                // Choosing No skips saving, and both Yes and No go on to remove
                                // the page.
                                presenter.SaveData();
                                DeletedPage(page);
                            }
                            break;
                    }

                // The presenter type picks the workspace that owns the page, since CellForPage is
                // asked only of that workspace. Any other Tag type falls through to
                // workspaceRegistro.
                if (page.Tag is NoteBookPresenter || page.Tag is NoteBookInicialPresenter)
                {
                    workspaceNotaAsistencia.CellForPage(page).Pages.Remove(page);
                    page.Dispose();
                }
                else if (page.Tag is AssistanceBookPresenter)
                {
                    ((AssistanceBookPresenter)page.Tag).Dispose();
                    workspaceHojaSabana.CellForPage(page).Pages.Remove(page);
                    page.Dispose();
                }
                else if (page.Tag is CentralizerBookPresenter || page.Tag is CentralizerBookInicialPresenter)
                {
                    workspaceCentralizador.CellForPage(page).Pages.Remove(page);
                    page.Dispose();
                }
                else if (page.Tag is CuadroHonorPresenter)
                {
                    workspaceCuadroHonor.CellForPage(page).Pages.Remove(page);
                    page.Dispose();
                }
                else
                {
                    //solo estudiante
                    workspaceRegistro.CellForPage(page).Pages.Remove(page);
                    page.Dispose();
                }


            }
            return false;
        }
        /// <summary>
        /// Maps the active initial notebook's NamePage to a toolbar state, then lets the presenter
        /// refine it through UpdateButtons. "page1", "Word" and "Picture" share one state, "Table"
        /// gets the final save-only state, "wizard" enables export and edit, and any other name
        /// returns with the buttons unchanged.
        /// </summary>
        public void NoteBookInicialTabChange()
        {
            // ActivePageRegistro must hold a NoteBookInicialPresenter here, or the cast
            // throws.
            string str = ((NoteBookInicialPresenter)ActivePageRegistro.Tag).NamePage;
            // Trace for "Table": it is not in the first group, so the outer test is true, and the
            // inner test is false. Both ifs are skipped and control reaches the final
            // ButtonsTabRegistro call.
            if (!(str == "page1" || str == "Word" || str == "Picture"))
            {
                if (!(str == "Table"))
                {
                    if (str == "wizard")
                    {
                        ButtonsTabRegistro(other: new bool?(true), delete: new bool?(false), back: new bool?(false), next: new bool?(false), praeporationtest: new bool?(false), newfile: new bool?(false), export: new bool?(true), edit: new bool?(true), save: new bool?(true), wizard: new bool?(false), deletepage: new bool?(true), closepage: new bool?(true), confighoja: new bool?(true), confightml: new bool?(false));
                        ((NoteBookInicialPresenter)ActivePageRegistro.Tag).UpdateButtons();
                    }
                    return;
                }
            }
            else
            {
                ButtonsTabRegistro(other: new bool?(true), delete: new bool?(true), back: new bool?(true), next: new bool?(false), praeporationtest: new bool?(false), newfile: new bool?(true), export: new bool?(false), edit: new bool?(false), save: new bool?(true), wizard: new bool?(false), deletepage: new bool?(true), closepage: new bool?(true), confighoja: new bool?(false), confightml: new bool?(false));
                ((NoteBookInicialPresenter)ActivePageRegistro.Tag).UpdateButtons();
                return;
            }
            ButtonsTabRegistro(other: new bool?(true), delete: new bool?(false), back: new bool?(false), next: new bool?(false), praeporationtest: new bool?(false), newfile: new bool?(false), export: new bool?(false), edit: new bool?(false), save: new bool?(true), wizard: new bool?(false), deletepage: new bool?(true), closepage: new bool?(true), confighoja: new bool?(false), confightml: new bool?(false));
            ((NoteBookInicialPresenter)ActivePageRegistro.Tag).UpdateButtons();
        }
        /// <summary>
        /// Same mapping for regular notebooks. "page1", "Word" and "Picture" enable navigation,
        /// wizard and the HTML settings button, "Export" gets a reduced state, and any other name
        /// leaves the buttons as they are.
        /// </summary>
        public void NoteBookTabChanged()
        {
            string sender = ((NoteBookPresenter)ActivePageRegistro.Tag).NamePage;
            if (!(sender == "page1" || sender == "Word" || sender == "Picture"))
            {
                if (!(sender == "Export"))
                    return;
            }
            else
            {
                ButtonsTabRegistro(other: new bool?(true), delete: new bool?(true), back: new bool?(true), next: new bool?(true), praeporationtest: new bool?(true), newfile: new bool?(false), export: new bool?(false), edit: new bool?(false), save: new bool?(true), wizard: new bool?(true), deletepage: new bool?(true), closepage: new bool?(true), confighoja: new bool?(false), confightml: new bool?(true));
                ((NoteBookPresenter)ActivePageRegistro.Tag).UpdateButtons();
                return;
            }
            // Reached only for "Export". Unlike the other states, the presenter's UpdateButtons is
            // not called afterwards.
            ButtonsTabRegistro(other: new bool?(false), delete: new bool?(false), back: new bool?(false), next: new bool?(false), praeporationtest: new bool?(false), newfile: new bool?(false), export: new bool?(false), edit: new bool?(false), save: new bool?(true), wizard: new bool?(true), deletepage: new bool?(true), closepage: new bool?(true), confighoja: new bool?(false), confightml: new bool?(true));
        }
        /// <summary>
        /// Any active page whose presenter is not a NoteBookPresenter is handled as an
        /// initial grade book.
        /// </summary>
        private void CreateNewBook_MouseClick(object sender, EventArgs e)
        {
            // Regular notebooks open the standard criteria editor; each click creates a new editor
            // view for the presenter to use.
            if(ActivePageRegistro.Tag is NoteBookPresenter noteBook)
            {
                ICriterioEditView editView = new CriterioEditView();
                noteBook.EditCriterios(editView);
            }
            else
            {
                // If Tag is neither presenter type, the as-cast yields null and the EditCriterios
                // call throws. ActivePageRegistro must also be non-null.
                var noteBookInicial = ActivePageRegistro.Tag as NoteBookInicialPresenter;
                ICriterioInicialEditView editView = new CriterioInicialEditView();
                noteBookInicial.EditCriterios(editView);
            }
        }
        /// <summary>
        /// Nothing happens when no page is active. Each call builds a new wizard view and four
        /// panels and hands them to the presenter, which runs the import.
        /// </summary>
        private void ImportCriterios(object sender, EventArgs e)
        {
            if(ActivePageRegistro is not null)
            {
                if (ActivePageRegistro.Tag is NoteBookInicialPresenter noteBookInicial)
                {
                    ICriterioInicialWizardView view = new CriterioInicialWizardView();
                    ICriterioInicialWizardPanelCourse panelCourse = new CriterioInicialWizardPanelCourse();
                    ICriterioInicialWizardPanelPeriodo panelPeriodo = new CriterioInicialWizardPanelPeriodo();
                    // Initial-level imports use a subject panel as the third step, where regular
                    // books use a dimension panel.
                    ICriterioInicialWizardPanelMateria panelMateria = new CriterioInicialWizardPanelMateria();
                    ICriterioInicialWizardPanelConfirmacion panelOverwrite = new CriterioInicialWizardPanelConfirmacion();
                    noteBookInicial.ImportarCriterios(view, panelCourse, panelPeriodo, panelMateria, panelOverwrite);

                }
                else
                {
                    // A direct cast, so any Tag other than the two notebook presenters throws
                    // InvalidCastException.
                    var noteBook = (NoteBookPresenter)ActivePageRegistro.Tag;
                    ICriterioWizardView view = new CriterioWizardView();
                    ICriterioWizardPanelCourse panelCourse = new CriterioWizardPanelCourse();
                    ICriterioWizardPanelPeriodo panelPeriodo = new CriterioWizardPanelPeriodo();
                    ICriterioWizardPanelDimension panelDimension = new CriterioWizardPanelDimension();
                    ICriterioWizardPanelConfirmacion panelOverwrite = new CriterioWizardPanelConfirmacion();
                    noteBook.ImportarCriterios(view, panelCourse, panelPeriodo, panelDimension, panelOverwrite);
                }
            }
        }
        private void ButtonPuntosExtras_Click(object sender, EventArgs e)
        {
            // Extra points are offered only for course-subjects outside the "INI" level. The
            // active page's Tag is then assumed to be a NoteBookPresenter.
            if(SelectedNode is CursoMateria curso && !curso.curso.nivel.abreviatura.Equals("INI"))
            {
                ((NoteBookPresenter)ActivePageRegistro.Tag).PuntosExtras();
            }
        }
        /// <summary>
        /// Opens or focuses an attendance-book page in workspaceHojaSabana, keyed by the node's
        /// Name like the other trees.
        /// </summary>
        private void Sabana_TreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Tag is CursoMateria)
            {
                var cell = workspaceHojaSabana.ActiveCell;
                if (cell == null)
                {
                    cell = new PowersoftWorkspaceCell();
                    workspaceHojaSabana.Root.Children.Add(cell);
                }
                var cursoMateria = e.Node.Tag as CursoMateria;
                string name = e.Node.Name;
                var activepage = workspaceHojaSabana.AllPages().FirstOrDefault(p => p.Name == name);
                if (activepage is not null)
                    cell.SelectedPage = activepage;
                else
                {
                    string Title = string.Empty;
                   // && binds tighter than ||, so this reads as INI, or (PRIM and not
                   // AreaTecnica). For example, a PRIM subject with AreaTecnica true gets the
                   // subject-prefixed title.
                   if (cursoMateria.curso.nivel.abreviatura.Equals("INI") || cursoMateria.curso.nivel.abreviatura.Equals("PRIM") && !cursoMateria.AreaTecnica)
                        {
                            Title = $"{cursoMateria.curso.nivel.abreviatura.Substring(0, 3)}-{AppData.Grados[cursoMateria.curso.grado]}-{cursoMateria.curso.paralelo}";
                        }
                        else
                        {
                            Title = $"{cursoMateria.materia.abreviatura}-{cursoMateria.curso.nivel.abreviatura.Substring(0, 3)}-{AppData.Grados[cursoMateria.curso.grado]}-{cursoMateria.curso.paralelo}";
                        }
                        var assistanceControl = new AssistanceBookControl(serviceContainer)
                        {
                            CursoMateria = cursoMateria
                        };
                        var presenter = new AssistanceBookPresenter(assistanceControl);
                        activepage = CreateAndAssignPage(Title, assistanceControl, name, cursoMateria);
                        // An AssistanceBookPresenter in Tag makes CloseForm dispose the presenter
                        // as well and remove the page from workspaceHojaSabana.
                        activepage.Tag = presenter;
                        assistanceControl.Page = activepage;

                        activepage.Name = name;
                        cell.Pages.Add(activepage);
                        cell.SelectedPage = activepage;
                    
                }
                e.Node.NodeFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            }
        }
        /// <summary>
        /// Only reselects an already-open attendance page. As in the course tree, an empty cell is
        /// appended first when none is active.
        /// </summary>
        private void Sabana_TreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag is CursoMateria)
            {
                var cell = workspaceHojaSabana.ActiveCell;
                if (cell == null)
                {
                    cell = new PowersoftWorkspaceCell();
                    workspaceHojaSabana.Root.Children.Add(cell);
                }
                var _ = e.Node.Tag as CursoMateria;
                string name = e.Node.Name;
                var activepage = workspaceHojaSabana.AllPages().FirstOrDefault(p => p.Name == name);
                if (activepage is not null)
                     cell.SelectedPage = activepage;
            }
        }
    }
}
