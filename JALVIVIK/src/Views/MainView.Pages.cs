/*
 * Handles the main window's navigation and page lifecycle: tree node events open or focus pages in
 * several workspaces, and each page pairs a control with a presenter stored in the page's Tag. A
 * mouse click on a node builds a page through CreatePage when no page with the node's name exists.
 * AfterSelect only focuses an existing page. Either way the node's name becomes the page's Name
 * and TextDescription, which ties node and page together. Opening a page bolds its node; the
 * page's close button runs CloseRegistroPage, which may prompt to save and then removes the page
 * from the workspace that matches its presenter type, after which the node font goes back to
 * regular. Tab changes inside grade book pages reset the shared registry buttons, and the criteria
 * and extra-points handlers forward to the presenter of ActivePageRegistro.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel.Design;

using Powersoft.Controls.Toolkit;
using Powersoft.Controls.Docking;
using Powersoft.Controls.Navigator;
using Powersoft.Controls.Workspace;

using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Core.Interfaces;
using JALVIVIK.Infrastructure;
using CP.Localization;
using JALVIVIK.Infrastructure.EAggregator;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views.Wizard;
using JALVIVIK.Presentation.Views.ViewContracts;

namespace JALVIVIK.Presentation.Views{
    
    public partial class MainView : PowersoftForm, IMainView{
        /// <summary>
        /// Switches powersoftNavigator1 between bar and Outlook modes and resizes powersoftSplitContainer1's first panel to match.
        /// Layout of both is suspended so the mode, minimum size and splitter changes apply
        /// together.
        /// </summary>
        private void OnToggleNavigatorMode(object sender, EventArgs e){
            powersoftSplitContainer1.SuspendLayout();
            powersoftNavigator1.SuspendLayout();
            if (powersoftNavigator1.NavigatorMode == NavigatorMode.BarMode){
                powersoftSplitContainer1.FixedPanel = FixedPanel.Panel1;
                powersoftSplitContainer1.IsSplitterFixed = true;
                // The width is saved before the mode changes, because the change alters powersoftNavigator1's
                // size. For example, a bar width of 220 is kept in _viewId and restored as the
                // splitter distance when switching back.
                this._viewId = powersoftNavigator1.Width;
                this.powersoftNavigator1.NavigatorMode = NavigatorMode.OutlookMode;
                // PreferredSize is read only after the new mode is set, so it reflects that mode.
                // Using it as both minimum and splitter distance pins the first panel to exactly
                // that width, and the fixed splitter stops it from being dragged.
                int num = this.powersoftNavigator1.PreferredSize.Width;
                this.powersoftSplitContainer1.Panel1MinSize = num;
                this.powersoftSplitContainer1.SplitterDistance = num;
                this.buttonSpecNavigator1.TypeRestricted = PaletteNavButtonSpecStyle.ListText;
            }else{
                this.powersoftNavigator1.NavigatorMode = NavigatorMode.BarMode;
                this.powersoftSplitContainer1.FixedPanel = FixedPanel.None;
                this.powersoftSplitContainer1.IsSplitterFixed = false;
                // The minimum is set to 100 before SplitterDistance is restored from _viewId, so the
                // restored distance is checked against the bar-mode minimum rather than the
                // Outlook one.
                this.powersoftSplitContainer1.Panel1MinSize = 100;
                this.powersoftSplitContainer1.SplitterDistance = this._viewId;
                this.buttonSpecNavigator1.TypeRestricted = PaletteNavButtonSpecStyle.GroupText;
            }
            this.powersoftSplitContainer1.ResumeLayout();
            this.powersoftNavigator1.ResumeLayout();
        }
        
        /// <summary>
        /// Builds a preview view and hands it to the _previewFiestaTrabajo delegate; when _previewFiestaTrabajo is null the view is
        /// created and never shown.
        /// </summary>
        private void OnPreview(object sender, EventArgs e){
            var preview = new PreviewView();
            if (_previewFiestaTrabajo != null){
                this._previewFiestaTrabajo(preview);
            }
        }
        
        /// <summary>
        /// Opens the course editor with no course passed to Edit, linking the new presenter to _presenter
        /// through MainPresenter.
        /// </summary>
        private void OnEditCourse(object sender, EventArgs e){
            new CoursePresenter(new CourseView()){ MainPresenter = this._presenter }.Edit(null);
        }
        
        /// <summary>
        /// Only focuses an existing student page for the selected course and never creates one, so
        /// a page first appears after a mouse click. An empty cell is still added to powersoftDockableWorkspace3 when it
        /// has no active cell.
        /// </summary>
        private void CourseNode_AfterSelect(object sender, TreeViewEventArgs e){
            if (e.Node.Tag is Curso){
                string pageName = e.Node.Name;
                PowersoftWorkspaceCell workspaceCell = powersoftDockableWorkspace3.ActiveCell ;
                if (workspaceCell == null){
                    workspaceCell = new PowersoftWorkspaceCell();
                    powersoftDockableWorkspace3.Root.Children.Add( workspaceCell);
                }
                // Pages are matched by Name, which holds the node's Name set when the page was
                // built.
                PowersoftPage powersoftPage = powersoftDockableWorkspace3.AllPages().FirstOrDefault( d => d.Name == pageName) ;
                if (powersoftPage != null){
                    workspaceCell.SelectedPage = powersoftPage;
                }
            }
        }
        
        /// <summary>
        /// Opens the student list for a Curso node, reusing the page named after the node or
        /// building a new one.
        /// </summary>
        private void CourseNode_MouseClick(object sender, TreeNodeMouseClickEventArgs e){
            if (e.Node.Tag is Curso){
                Curso curso = e.Node.Tag as Curso;
                string pageName = e.Node.Name;
                PowersoftWorkspaceCell workspaceCell = powersoftDockableWorkspace3.ActiveCell;
                if (workspaceCell == null ){
                    workspaceCell = new PowersoftWorkspaceCell();
                    powersoftDockableWorkspace3.Root.Children.Add( workspaceCell);
                }
                PowersoftPage powersoftPage = null;
                powersoftPage = powersoftDockableWorkspace3.AllPages().FirstOrDefault( d => d.Name == pageName);
                if (powersoftPage != null ){
                    workspaceCell.SelectedPage = powersoftPage;
                }else{
                    // The title is the first three characters of the level name, the grade label
                    // from AppData.Grados and the parallel. For level "SECUNDARIA", grade index 2
                    // and parallel "A" it reads "SEC " + Grados[2] + " A".
                    string title = curso.nivel.descripcion.Substring(0, 3) + " " + AppData.Grados[ curso.grado] + " " + curso.paralelo;
                    var control = new StudentControl{Command = SubjectCommand, MessageService =MessageService, Aggregator=EventAggregator, Curso = curso};
                    var coursePresenter = new StudentPresenter(control);
                    // pageName is passed as the description, so TextDescription carries the node
                    // name that ClosePageButton_Click later uses to find the node again.
                    PowersoftPage powersoftPage2 = this.CreatePage(title, control, pageName, curso);
                    control.Page = powersoftPage2;
                    // The presenter is kept in the page's Tag; CloseRegistroPage and the tab and
                    // criteria handlers recover it from there by type.
                    powersoftPage2.Tag = coursePresenter;
                    powersoftPage2.Name = pageName;
                    workspaceCell.Pages.Add( powersoftPage2);
                    workspaceCell.SelectedPage = powersoftPage2;
                }
                // Bold marks a node whose page is open; closing the page sets the font back to
                // regular.
                e.Node.NodeFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            }
        }
        
        /// <summary>
        /// Shows an error box with only an OK button, owned by this window.
        /// </summary>
        public void MessageError(string message, string title){
            PowersoftMessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        }
        
        /// <summary>
        /// Shows a Yes/No question box owned by this window and returns the user's choice.
        /// </summary>
        public DialogResult MessageQuestion(string message, string title){
           return PowersoftMessageBox.Show(this, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
        
        /// <summary>
        /// Focuses an already open grade book page in powersoftDockableWorkspace1. Unlike the other AfterSelect handlers,
        /// it does nothing when powersoftDockableWorkspace1 has no active cell.
        /// </summary>
        private void NoteBookNode_AfterSelect(object sender, TreeViewEventArgs e){
            if (e.Node.Tag is CursoMateria && this.powersoftDockableWorkspace1.ActiveCell != null){
                string pageName = e.Node.Name;
                PowersoftPage powersoftPage = this.powersoftDockableWorkspace1.AllPages().FirstOrDefault((PowersoftPage d) => d.Name == pageName);
                if (powersoftPage != null ){
                    this.powersoftDockableWorkspace1.ActiveCell.SelectedPage  = powersoftPage;
                }
            }
        }
        
        /// <summary>
        /// Opens a grade book page for a CursoMateria node. INI-level courses get a
        /// NoteBookInicialControl titled by course only; all others get a NoteBookControl whose
        /// title starts with the subject. Each control's TabChanged is wired to its matching
        /// handler so that switching tabs resets the buttons.
        /// </summary>
        private void NoteBookNode_MouseClick(object sender, TreeNodeMouseClickEventArgs e) {
            if (e.Node.Tag is CursoMateria){
                TreeNode node = e.Node;
                PowersoftWorkspaceCell workspaceCell = powersoftDockableWorkspace1.ActiveCell;
                if (workspaceCell == null){
                    workspaceCell = new PowersoftWorkspaceCell();
                    powersoftDockableWorkspace1.Root.Children.Add( workspaceCell);
                }
                CursoMateria cursoMateria = node.Tag as CursoMateria;
                string pageName = node.Name;
                PowersoftPage powersoftPage = powersoftDockableWorkspace1.AllPages().FirstOrDefault(d => d.Name == pageName);
                if (powersoftPage != null){
                    workspaceCell.SelectedPage = powersoftPage ;
                }else{
                    string title;
                    // NivelEnum.INI.ToString() yields the initial level's abbreviation.
                    if (cursoMateria.curso.nivel.abreviatura.Equals(NivelEnum.INI.ToString( ))){
                        title = cursoMateria.curso.nivel.descripcion.Substring(0, 3) + " " + AppData.Grados[ cursoMateria.curso.grado] + " " + cursoMateria.curso.paralelo;
                        var noteBookInicialControl = new NoteBookInicialControl{ CursoMateria=cursoMateria, SubjectCommand = this.SubjectCommand, MessageService= this.MessageService, EventAggregator= this.EventAggregator};
                        var tipoCuadernoInicialPresenter = new NoteBookInicialPresenter(noteBookInicialControl);
                        powersoftPage = CreatePage(title, noteBookInicialControl, pageName, cursoMateria);
                        powersoftPage.Tag = tipoCuadernoInicialPresenter;
                        noteBookInicialControl.Page = powersoftPage;
                        powersoftPage.Name = pageName;
                        workspaceCell.Pages.Add(  powersoftPage);
                        workspaceCell.SelectedPage = powersoftPage;
                        noteBookInicialControl.TabChanged += new Action(NoteBookInicialTabChange);
                    }else{
                        // Subject abbreviation "MAT", level "SEC", grade index 2 and parallel "B"
                        // give "MATERIA MAT - SEC " + Grados[2] + " B".
                        title = string.Concat(new string[]{"MATERIA ",  cursoMateria.materia.abreviatura,  " - ", cursoMateria.curso.nivel.descripcion.Substring( 0, 3),  " ",AppData.Grados[ cursoMateria.curso.grado],  " ",  cursoMateria.curso.paralelo});
                        var tipoCuadernoControl = new NoteBookControl(this._serviceContainer){ CursoMateria =cursoMateria };
                        var tipoCuadernoPresenter = new NoteBookPresenter(tipoCuadernoControl);
                        powersoftPage = this.CreatePage(title, tipoCuadernoControl, pageName, cursoMateria);
                        powersoftPage.Tag = tipoCuadernoPresenter;
                        tipoCuadernoControl.Page = powersoftPage;
                        powersoftPage.Name = pageName;
                        workspaceCell.Pages.Add( powersoftPage);
                        workspaceCell.SelectedPage = powersoftPage;
                        tipoCuadernoControl.TabChanged += new Action(NoteBookTabChanged);
                    }
                }
                e.Node.NodeFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            }
        }
        
        /// <summary>
        /// Builds a page whose Text and TextTitle are the title and whose TextDescription is the
        /// given description, then adds the control and a close button.
        /// </summary>
        private PowersoftPage CreatePage(string text, Control control, string description, object data){
            var powersoftPage = new PowersoftPage
            {
                Text = text,
                TextTitle = text,
                TextDescription = description
            };
            powersoftPage.ClearFlags(PowersoftPageFlags.ModifiedTextBeforeText |
                                     PowersoftPageFlags.DisableCloseMenuCommand);
            // The close button's Tag holds its own page, which is how ClosePageButton_Click knows
            // which page was clicked without searching.
            var buttonSpecAny = new ButtonSpecAny{ Tag = powersoftPage, Type = PaletteButtonSpecStyle.Substract };
            var buttonSpecAny2 = buttonSpecAny;
            buttonSpecAny2.Click += ClosePageButton_Click;
            powersoftPage.ButtonSpecs.Add(buttonSpecAny2);
            control.Dock = DockStyle.Fill;
            powersoftPage.Controls.Add(control);
            return powersoftPage;
        }
        
        /// <summary>
        /// Runs the close sequence for the page that owns the clicked button. A true result means
        /// the save prompt was cancelled, so the page stays open and its node keeps its bold font.
        /// </summary>
        private void ClosePageButton_Click(object sender, EventArgs e){
            var buttonSpecAny = (ButtonSpecAny)sender;
            if (CloseRegistroPage((PowersoftPage)buttonSpecAny.Tag)){
                return;
            }
            var powersoftPage = (PowersoftPage)buttonSpecAny.Tag;
            // The tree whose node font is reset is chosen by powersoftNavigator1's selected page, not
            // by the type of page that was closed. The node is found by the page's TextDescription
            // across all levels, and First throws if no node has that name.
            PowersoftPage section = this.powersoftNavigator1.SelectedPage;
            if (section == powersoftPage1){
                this.materiasTreeViewRegistro.Nodes.Find( powersoftPage.TextDescription, true).First( ).NodeFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular);
            } else if (section == powersoftPage7){
                this.materiasTreeViewAsistencia.Nodes.Find( powersoftPage.TextDescription, true).First( ).NodeFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular);
                powersoftPage.Dispose();
            }else if (section == powersoftPage9){
                this.powersoftTreeView2.Nodes.Find( powersoftPage.TextDescription, true).First( ).NodeFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular);
            } else if (section == powersoftPage2){
                this.powersoftTreeView1.Nodes.Find( powersoftPage.TextDescription, true).First( ).NodeFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular);
            }
        }
        
        /// <summary>
        /// Closes a page in powersoftDockableWorkspace3 by name without a save prompt. Returns true if a page was found,
        /// removed from its cell and disposed, and false otherwise.
        /// </summary>
        public bool ClosePage2(string namePage){
            var result = false;
            var powersoftPage = (from d in this.powersoftDockableWorkspace3.AllPages()
                where d.Name == namePage
                select d).FirstOrDefault();
            var flag = powersoftPage == null;
            if (!flag){
                this.powersoftDockableWorkspace3.CellForPage(powersoftPage).Pages.Remove(powersoftPage);
                powersoftPage.Dispose();
                result = true;
            }
            return result;
        }
        
        /// <summary>
        /// Returns true only when the user cancels the save prompt. In every other case the page is
        /// removed from its workspace and disposed, and false is returned. A null page does nothing
        /// and returns false.
        /// </summary>
        private bool CloseRegistroPage(PowersoftPage page){
        bool result = false;
        if (page != null){
            // A trailing asterisk in the page text marks unsaved changes; it is trimmed off the
            // name shown in the prompt.
            if (page.Text.EndsWith("*"))
            {
                DialogResult dialogResult = PowersoftMessageBox.Show(this, "Desea Guardar los cambios hechos en la página " + page.Text.TrimEnd('*') + "?", "Guardar Registro", MessageBoxButtons.YesNoCancel);
                if (dialogResult != DialogResult.Cancel)
                {
                    if (dialogResult != DialogResult.Yes)
                    {
                        if (dialogResult == DialogResult.No)
                        {
                            // Choosing No calls DescartarPagina with the page before the page is removed
                            // below.
                            DescartarPagina(page);
                        }
                    }
                    else
                    {
                        // Choosing Yes saves the book structure through AppBook and then calls SavePage
                        // with the page, both before the page is removed below.
                        AppBook.SaveBookStructure();
                        SavePage( page);
                    }
                }
                else
                {
                    return true;
                }
            }
            // The presenter type in Tag decides which workspace the page is removed from: grade
            // book presenters use powersoftDockableWorkspace1, attendance uses powersoftDockableWorkspace2, centralizer presenters use powersoftDockableWorkspace4,
            // CuadroHonor uses powersoftDockableWorkspace5, and anything else, such as student lists, uses powersoftDockableWorkspace3.
            if (!(page.Tag is NoteBookPresenter) && !(page.Tag is NoteBookInicialPresenter))
            {
                // The attendance presenter is the only one disposed here, and it is disposed
                // before its page.
                if ( (page.Tag is AssistanceBookPresenter))
                {
                    (page.Tag as AssistanceBookPresenter).Dispose();
                    this.powersoftDockableWorkspace2.CellForPage(page).Pages.Remove(page);
                    page.Dispose();
                }
                else
                {
                    if (!(page.Tag is CentralizerBookPresenter) && !(page.Tag is CentralizerBookInicialPresenter))
                    {
                       
                        if (page.Tag is CuadroHonorPresenter)
                        {
                            this.powersoftDockableWorkspace5.CellForPage(page).Pages.Remove(page);
                            page.Dispose();
                        }else{
                            this.powersoftDockableWorkspace3.CellForPage(page).Pages.Remove(page);
                            page.Dispose();
                        }
                    }
                    else
                    {
                        this.powersoftDockableWorkspace4.CellForPage(page).Pages.Remove(page);
                        page.Dispose();
                       
                    }
                }
            }else{
                this.powersoftDockableWorkspace1.CellForPage(page).Pages.Remove(page);
                page.Dispose();
            }
        }
        return result;
        }
        /// <summary>
        /// Sets the sixteen registry button states for the tab now shown in the active
        /// initial-level grade book, then lets the presenter update its buttons.
        /// ActivePageRegistro's Tag is cast directly, so it must hold a
        /// NoteBookInicialPresenter whenever TabChanged fires.
        /// </summary>
        public void NoteBookInicialTabChange(){
            var namePage = ((NoteBookInicialPresenter)this.ActivePageRegistro.Tag).NamePage;
            bool flag = namePage == "Activity" || namePage == "Grade" || namePage == "Criterios";
            if (flag){
                this.ButtonsTabRegistro(true, true, true, false, false, true, false, false, true, false, true, true, false, false, false, true);
                ((NoteBookInicialPresenter)this.ActivePageRegistro.Tag).UpdateButtons();
            }else{
                bool flag2 = namePage == "Grade";
                if (flag2){
                    this.ButtonsTabRegistro(true, false, false, false, false, false, false, false, true, false, true, true, false, false, false, false);
                    ((NoteBookInicialPresenter)this.ActivePageRegistro.Tag).UpdateButtons();
                }else{
                    // "AreaFocal" has its own button set; any other tab name leaves the buttons as
                    // they were.
                    bool flag3 = namePage == "AreaFocal";
                    if (flag3){
                        this.ButtonsTabRegistro(true, false, false, false, false, false, true, true, true, false, true, true, true, false, false, false);
                        ((NoteBookInicialPresenter)this.ActivePageRegistro.Tag).UpdateButtons();
                    }
                }
            }
        }
        
        /// <summary>
        /// The same scheme for the standard grade book: Activity, Grade and Criterios share one
        /// button set, Observaciones has another, and every other tab a third. Only the first group
        /// calls UpdateButtons.
        /// </summary>
        public void NoteBookTabChanged(){
            var namePage = ((NoteBookPresenter)this.ActivePageRegistro.Tag).NamePage;
            if (namePage == "Activity" || namePage == "Grade" || namePage == "Criterios"){
                this.ButtonsTabRegistro(true, true, true, true, true, false, false, false, true, true, true, true, false, true, true, true);
                ((NoteBookPresenter)this.ActivePageRegistro.Tag).UpdateButtons();
            }else if (namePage == "Observaciones"){
                this.ButtonsTabRegistro(true, false, false, false, false, false, false, false, true, true, true, true, false, true, false, false);
            }else{
                this.ButtonsTabRegistro(true, true, false, false, false, false, false, false, true, true, true, true, false, true, false, false);
            }
        }

        /// <summary>
        /// Opens the criteria editor for the active grade book. Any Tag that is not a
        /// NoteBookPresenter is treated as the initial-level presenter.
        /// </summary>
        private void EditCriterios_Click(object sender, EventArgs e){
            if (this.ActivePageRegistro.Tag is NoteBookPresenter){
                var criterioEditView = new CriterioEditView();
                (this.ActivePageRegistro.Tag as NoteBookPresenter).EditCriterios(criterioEditView);
            }else{
                var criterioInicialEditView = new CriterioInicialEditView();
                (this.ActivePageRegistro.Tag as NoteBookInicialPresenter).EditCriterios(criterioInicialEditView); 
            }
        }
        
        /// <summary>
        /// Starts the criteria import wizard for the active grade book. It builds a wizard view
        /// plus course, period, subject or dimension, and confirmation panels, and hands them to
        /// the presenter, which drives the steps. Nothing happens when no registry page is active.
        /// </summary>
        private void ImportCriterios_Click(object sender, EventArgs e){
            if (this.ActivePageRegistro != null){
                if (this.ActivePageRegistro.Tag is NoteBookInicialPresenter){
                    ICriterioInicialWizardView cieWView = new CriterioInicialWizardView();
                    ICriterioInicialWizardPanelCourse cieWCourse = new CriterioInicialWizardPanelCourse();
                    ICriterioInicialWizardPanelPeriodo cieWPeriodo = new CriterioInicialWizardPanelPeriodo();
                    ICriterioInicialWizardPanelMateria cieWMateria = new CriterioInicialWizardPanelMateria();
                    ICriterioInicialWizardPanelConfirmacion cieWConfirmacion = new CriterioInicialWizardPanelConfirmacion();
                    (this.ActivePageRegistro.Tag as NoteBookInicialPresenter).ImportarCriterios(cieWView, cieWCourse, cieWPeriodo, cieWMateria, cieWConfirmacion);
                }else{
                    ICriterioWizardView cieWView2 = new CriterioWizardView();
                    ICriterioWizardPanelCourse cieWCourse2 = new CriterioWizardPanelCourse();
                    ICriterioWizardPanelPeriodo cieWPeriodo2  = new CriterioWizardPanelPeriodo();
                    // The standard wizard's third panel is a dimension panel, passed in the same
                    // position as the initial-level subject panel.
                    ICriterioWizardPanelDimension cieWMateria2 = new CriterioWizardPanelDimension();
                    ICriterioWizardPanelConfirmacion cieWConfirmacion2 = new CriterioWizardPanelConfirmacion();
                    (this.ActivePageRegistro.Tag as NoteBookPresenter).ImportarCriterios(cieWView2, cieWCourse2, cieWPeriodo2, cieWMateria2, cieWConfirmacion2);
                }
            }
        }
        
        /// <summary>
        /// Extra points apply only when the selected node is a CursoMateria outside the INI level;
        /// the active page's presenter then handles them.
        /// </summary>
        private void PuntosExtras_Click(object sender, EventArgs e){
            if ((this.SelectedNode is CursoMateria)){
                if (!(this.SelectedNode as CursoMateria).curso.nivel.abreviatura.Equals(NivelEnum.INI.ToString())){
                    (this.ActivePageRegistro.Tag as NoteBookPresenter).PuntosExtras();
                }
            }
        }
        
        /// <summary>
        /// Opens or focuses an attendance page in powersoftDockableWorkspace2 for a CursoMateria node, following the same
        /// reuse-or-create steps as the grade book.
        /// </summary>
        private void AssistanceNode_MouseClick(object sender, TreeNodeMouseClickEventArgs e){
            if (e.Node.Tag is CursoMateria){
                TreeNode node = e.Node;
                PowersoftWorkspaceCell workspaceCell = powersoftDockableWorkspace2 .ActiveCell;
                if (workspaceCell == null ){
                    workspaceCell = new PowersoftWorkspaceCell();
                    this.powersoftDockableWorkspace2.Root.Children.Add (workspaceCell);
                }
                CursoMateria cursoMateria = node.Tag as CursoMateria;
                string pageName = node.Name;
                PowersoftPage powersoftPage = powersoftDockableWorkspace2 .AllPages().FirstOrDefault( d => d.Name == pageName );
                if (powersoftPage != null){
                    workspaceCell.SelectedPage = powersoftPage;
                }else{
                    string title = string.Empty;
                    // INI courses, and SEC courses whose subject has AreaTecnica false, get a
                    // course-only title. Every other case adds the subject abbreviation, as the
                    // grade book title does.
                    if (cursoMateria.curso.nivel.abreviatura.Equals(NivelEnum.INI.ToString( )) ||(cursoMateria.curso.nivel.abreviatura.Equals(NivelEnum.SEC.ToString( )) && !cursoMateria.AreaTecnica)){
                        title = cursoMateria.curso.nivel.descripcion.Substring(0, 3) + " " + AppData.Grados[ cursoMateria.curso.grado] + " " + cursoMateria.curso.paralelo;
                    }else{
                        title = string.Concat(new string[]{"MATERIA ",  cursoMateria.materia.abreviatura,  " - ", cursoMateria.curso.nivel.descripcion.Substring(0, 3), " ",  AppData.Grados[ cursoMateria.curso.grado],  " ",  cursoMateria.curso.paralelo});
                    }
                    // One attendance control type serves all levels; only the title differs.
                    var assistanceBookControl =new AssistanceBookControl( this._serviceContainer){ CursoMateria = cursoMateria };
                    var tipoAsistenciaPresenter = new AssistanceBookPresenter(assistanceBookControl);
                    powersoftPage = this.CreatePage(title, assistanceBookControl, pageName, cursoMateria);
                    powersoftPage.Tag = tipoAsistenciaPresenter;
                    assistanceBookControl.Page = powersoftPage;
                    powersoftPage.Name = pageName;
                    workspaceCell.Pages.Add( powersoftPage);
                    workspaceCell.SelectedPage = powersoftPage;
                }
                e.Node.NodeFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            }
        }
        
        /// <summary>
        /// Focus-only counterpart of AssistanceNode_MouseClick: it adds an empty cell to powersoftDockableWorkspace2 when
        /// none is active but never creates a page.
        /// </summary>
        private void AssistanceNode_AfterSelect(object sender, TreeViewEventArgs e){
            if (e.Node.Tag is CursoMateria){
                TreeNode node = e.Node;
                PowersoftWorkspaceCell workspaceCell = powersoftDockableWorkspace2.ActiveCell;
                if (workspaceCell == null){
                    workspaceCell = new PowersoftWorkspaceCell();
                    this.powersoftDockableWorkspace2.Root.Children.Add (workspaceCell);
                }
                string pageName = node.Name;
                PowersoftPage powersoftPage = powersoftDockableWorkspace2.AllPages().FirstOrDefault( d => d.Name == pageName);
                if (powersoftPage != null ){
                    workspaceCell.SelectedPage = powersoftPage;
                }
            }
        }
        
    }
}
