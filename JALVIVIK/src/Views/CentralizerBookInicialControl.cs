/*
 * Shows one navigator tab per period plus a final "ANUAL" tab, and builds each tab's content only
 * the first time that tab is selected. Setting Periodos creates the tabs, picks a starting tab and
 * builds it at once by calling the change handler directly. Only after that does it hook the
 * handler for later tab switches. Each period tab gets a CentralizerInicialControl that shares
 * this control's event aggregator, message and command services and Curso, plus a presenter linked
 * to the one passed to SetController. Curso and SetController are read when a tab is built, so
 * they must be set before Periodos for the first tab to receive them.
 */
using JALVIVIK.Infrastructure;
using JALVIVIK.Infrastructure.EAggregator;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views.ViewContracts;
using Powersoft.Controls.Navigator;
using Powersoft.Controls.Toolkit;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Views
{
    public class CentralizerBookInicialControl : UserControl, ICentralizerBookInicial, IServiceProvider
    {
        private CentralizerBookInicialPresenter m_Controller;
        private ServiceContainer m_Container;
        private IEventAggregator eventAggregator;
        private IMessageService messageService;
        private ISubjectCommand subjectCommand;
        private Curso curso;
        private IContainer components = null;
        private PowersoftNavigator powersoftNavigator;
        /// <summary>
        /// Keys are period id strings plus "ANUAL", and each value stays null until that tab is
        /// built. Add throws on a key that already exists, so duplicate ids, or setting Periodos
        /// twice, fail.
        /// </summary>
        private IDictionary<String, object> lPresentador = new Dictionary<String, object>();
        public CentralizerBookInicialControl(IServiceProvider baseServices)
            : base()
        { 
            // The container wraps baseServices, so services it lacks are looked up there. The
            // three services are fetched once here and later handed to every period tab.
            m_Container = new ServiceContainer(baseServices);
            this.EventAggregator = m_Container.GetService<IEventAggregator>();
            this.SubjectCommand = m_Container.GetService<ISubjectCommand>();
            this.MessageService = m_Container.GetService<IMessageService>();
            InitializeComponent();
        }
        public IEventAggregator EventAggregator
        {
            set { eventAggregator = value; }
            get { return eventAggregator; }
        }
        public IMessageService MessageService
        {
            set { messageService = value; }
            get { return messageService; }
        }

        public ISubjectCommand SubjectCommand
        {
            get
            {
                return subjectCommand;
            }
            set
            {
                subjectCommand = value;
            }
        }

        public Curso Curso
        {
            get
            {
                return curso;
            }
            set
            {
                curso = value;
            }
        }

        public PowersoftPageCollection Pages
        {
            get
            {
                return powersoftNavigator.Pages;
            }
        }

        public PowersoftPage SelectedPage
        {
            get
            {
                return powersoftNavigator.SelectedPage;
            }
        }

        public PowersoftPage Page { get; set; }

        /// <summary>
        /// Each period tab's Name is the id string and its Tag starts as the Periodo. The handler
        /// reads that Periodo when it builds the tab, then overwrites the Tag with the tab's
        /// presenter.
        /// </summary>
        public IList<Periodo> Periodos
        {
            set
            {
                foreach (Periodo item in value)
                {
                     PowersoftPage page = new PowersoftPage() { Text = item.descripcion, Name = item.id.ToString(), TextDescription = item.descripcion, Tag = item };
                      page.StateSelected.Tab.Back.Color1 = Color.Orange;
                      powersoftNavigator.Pages.Add(page);
                      lPresentador.Add(item.id.ToString(), null);
                }
                PowersoftPage anual = new PowersoftPage() { Text = "ANUAL", Name = "ANUAL", TextDescription = "ANUAL" };
                anual.StateSelected.Tab.Back.Color1 = Color.Orange;
                powersoftNavigator.Pages.Add(anual);
                lPresentador.Add("ANUAL", null);
                // The current period is the first one whose year (codigo) is the current year. If
                // there is none, the first tab is shown.
                Periodo periodo = AppData.Periodos.FirstOrDefault(it => it.codigo == DateTime.Now.Year);
                if (periodo == null)
                {
                    powersoftNavigator.SelectedIndex = 0;
                }
                else{
                    // The index comes from the id, so id 3 selects index 2, the third tab. This
                    // only matches when Periodos were added in id order starting at 1.
                    powersoftNavigator.SelectedIndex = periodo.id - 1;
                }
                
                // Selecting the tab above raised no handler because the handler is not hooked yet,
                // so the first tab is built by this direct call.
                this.powersoftNavigator_SelectedPageChanged(null, null);
                powersoftNavigator.SelectedPageChanged += new EventHandler(this.powersoftNavigator_SelectedPageChanged);
            }
        }       

        public void SetController(CentralizerBookInicialPresenter presenter)
        {
            this.m_Controller = presenter;
        }

        /// <summary>
        /// A tab with no child controls has never been shown and is built now; otherwise only the
        /// command buttons are refreshed.
        /// </summary>
        private void powersoftNavigator_SelectedPageChanged(object sender, EventArgs e)
        {
            PowersoftPage page = this.powersoftNavigator.SelectedPage;
            if (page.Controls.Count == 0)
            {
                // Undo and redo stay disabled while a new tab is built. Only a presenter on a tab
                // that was opened earlier may switch them back on.
                SubjectCommand.UpdateClient("Undo", false);
                SubjectCommand.UpdateClient("Redo", false);
                if (page.Name.Equals("ANUAL"))
                {
                    // The annual tab gets only Curso: no services and no event subscription, and
                    // its presenter loads data right away.
                    CentralizerInicialAnualControl control = new CentralizerInicialAnualControl() { Dock = DockStyle.Fill, Curso = Curso };
                    CentralizerInicialAnualPresenter presenter = new CentralizerInicialAnualPresenter(control);
                    presenter.LoadDatos2();
                    page.Tag = presenter;
                    page.Controls.Add(control);
                    lPresentador[page.Name] = presenter;
                }
                else
                {
                    CentralizerInicialControl control = new CentralizerInicialControl() { Dock = DockStyle.Fill, MessageService = MessageService, SubjectCommand = SubjectCommand, EventAggregator = EventAggregator, Curso = Curso, Periodo = page.Tag as Periodo };
                    // Subscribing the control lets it receive events published through the shared
                    // aggregator.
                    eventAggregator.SubscribeEvent(control);

                    // bookPresenter links the tab's presenter back to this control's presenter for
                    // later calls.
                    CentralizerInicialPresenter presenter = new CentralizerInicialPresenter(control) { bookPresenter = m_Controller };
                    page.Tag = presenter;
                    page.Controls.Add(control);
                    lPresentador[page.Name] = presenter;
                }
            }
            else
            {
                // On a return visit, a period tab's presenter restores its own undo and redo
                // state, while the annual tab keeps both disabled.
                if (page.Tag is CentralizerInicialPresenter)
                {
                    ((CentralizerInicialPresenter)page.Tag).UpdateButtons();
                }
                else
                {
                    SubjectCommand.UpdateClient("Undo", false);
                    SubjectCommand.UpdateClient("Redo", false);
                }

            }
            
        }

        /// <summary>
        /// Marks the page held in Page, not necessarily the selected tab, and does so only once.
        /// For example, "Marzo" becomes "Marzo (editado)", and a second call leaves it unchanged.
        /// Page must be set first.
        /// </summary>
        public void OnChangeValue()
        {
            if (!Page.Text.EndsWith(" (editado)"))
            {
                Page.Text = Page.Text + " (editado)";
            }
        }

        /// <summary>
        /// Service requests from child controls go through the container, and from there to the
        /// base provider.
        /// </summary>
        object IServiceProvider.GetService(Type serviceType)
        {
            return m_Container.GetService(serviceType);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Tabs sit at the bottom with no close buttons and no reordering, and the navigator fills
        /// this control.
        /// </summary>
        private void InitializeComponent()
        {
            this.powersoftNavigator = new PowersoftNavigator();
            ((ISupportInitialize)(this.powersoftNavigator)).BeginInit();
            this.powersoftNavigator.SuspendLayout();
            this.SuspendLayout();
            // 
            // powersoftNavigator
            // 
            this.powersoftNavigator.AllowPageReorder = false;
            this.powersoftNavigator.Bar.BarOrientation = VisualOrientation.Bottom;
            this.powersoftNavigator.Bar.ItemOrientation = ButtonOrientation.FixedTop;
            this.powersoftNavigator.Bar.ItemSizing = BarItemSizing.SameWidthAndHeight;
            this.powersoftNavigator.Bar.TabBorderStyle = TabBorderStyle.OneNote;
            this.powersoftNavigator.Button.ButtonDisplayLogic = ButtonDisplayLogic.None;
            this.powersoftNavigator.Button.CloseButtonAction = CloseButtonAction.None;
            this.powersoftNavigator.Button.CloseButtonDisplay = ButtonDisplay.Hide;
            this.powersoftNavigator.Dock = DockStyle.Fill;
            this.powersoftNavigator.Location = new Point(0, 0);
            this.powersoftNavigator.Name = "powersoftNavigator";
            this.powersoftNavigator.Size = new Size(800, 500);
            this.powersoftNavigator.TabIndex = 1;
            this.powersoftNavigator.Text = "powersoftNavigator";
            // 
            // CentralizerBookInicialControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.powersoftNavigator);
            this.Name = "CentralizerBookInicialControl";
            this.Size = new Size(800, 500);
            ((ISupportInitialize)(this.powersoftNavigator)).EndInit();
            this.powersoftNavigator.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
