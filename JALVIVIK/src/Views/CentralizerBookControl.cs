/*
 * Shows a course's grade book as tabs: one tab per period, then a final yearly tab. Each tab's
 * grid control and presenter are built only the first time the tab is selected. The Periodos
 * setter creates all tabs, picks the starting one and loads it, then subscribes to later tab
 * changes. Services come from a container wrapping the parent provider, which also answers service
 * requests made to this control. SetController must run before Periodos is assigned, or the first
 * period page's presenter gets a null book presenter.
 */
namespace JALVIVIK.Presentation.Views
{
    using System;
    using System.ComponentModel.Design;
    using System.Linq;
    using System.Windows.Forms;
    using JALVIVIK.Infrastructure.EAggregator;
    using global::JALVIVIK.Infrastructure;
    using Presenters;
    using ViewContracts;
    using JALVIVIK.Models.DataModels;
    using Powersoft.Controls.Navigator;
    using static JALVIVIK.Models.AppData;
    using System.Drawing;

    public class CentralizerBookControl : UserControl, ICentralizerBookControl, IServiceProvider
    {
        public CentralizerBookControl(IServiceProvider baseServices)
        {
            // Services requested from this control fall back to the supplied parent provider.
            services = new ServiceContainer(baseServices);
            // These services are resolved once, at construction; the page-building handler and
            // OnChangeValue's callers depend on them, so the parent provider must already supply
            // them.
            eAggregator = services.GetService<IEventAggregator>();
            subjectCommand = services.GetService<ISubjectCommand>();
            messageService = services.GetService<IMessageService>();

            InitializeComponent();
        }

        private CentralizerBookPresenter presenter;


        private readonly ServiceContainer services;
        private readonly IEventAggregator eAggregator;
        private readonly IMessageService messageService;
        private readonly ISubjectCommand subjectCommand;

        private System.ComponentModel.IContainer components = null;
        private PowersoftNavigator powersoftNavigator1;


        public Curso Curso { get; set; }

        public PowersoftPageCollection Pages => powersoftNavigator1.Pages;


        public PowersoftPage SelectedPage => powersoftNavigator1.SelectedPage;

       

        /// <summary>
        /// Kept apart from SelectedPage and only set from outside; OnChangeValue marks this page,
        /// which need not be the selected tab.
        /// </summary>
        private PowersoftPage page;
        public PowersoftPage Page
        {
            get { return page; }
            set { page = value; }
        }

        public System.Collections.Generic.IList<Periodo> Periodos
        {
            set
            {
                PowersoftPage powersoftPage;
                // Each period tab's Name is the id as text, and its Tag holds the Periodo, which
                // the handler later passes to the period control.
                foreach (Periodo periodo in value)
                {
                    powersoftPage = new PowersoftPage
                    {
                        Text = periodo.descripcion,
                        Name = periodo.id.ToString(),
                        TextDescription = periodo.descripcion,
                        Tag = periodo
                    };
                    powersoftPage.StateSelected.Tab.Back.Color1 = Color.Orange;
                    powersoftNavigator1.Pages.Add(powersoftPage);
                }
                // The yearly tab is always added last, after every period tab, and has no Tag
                // until it is first shown.
                PowersoftPage powersoftPage2 = new PowersoftPage
                {
                    Text = "Anual",
                    Name = "Anual",
                    TextDescription = "Rendimiento anual"
                };
                powersoftPage2.StateSelected.Tab.Back.Color1 = Color.Orange;
                powersoftNavigator1.Pages.Add(powersoftPage2);

                // The starting tab index is the active period's id minus one, so ids are expected
                // to run 1..n in list order. For example, with ids 1, 2, 3 and period 2 active,
                // index 1, the second tab, is selected; with no active period, the first tab is.
                Periodo principal = value.FirstOrDefault(o => o.estado);
                if (principal == null)
                    powersoftNavigator1.SelectedIndex = 0;
                else
                    powersoftNavigator1.SelectedIndex = principal.id-1;
                // The first page is built by calling the handler directly before subscribing, so
                // the initial selection is loaded exactly once and the assignment above does not
                // trigger a second load.
                powersoftNavigator1_SelectedPageChanged(null,null);
                powersoftNavigator1.SelectedPageChanged += powersoftNavigator1_SelectedPageChanged;
            }
        }

        public void SetController(CentralizerBookPresenter presenter)
        {
            this.presenter = presenter;
        }

        /// <summary>
        /// Runs both for the initial load and for every later tab switch; it reads the navigator's
        /// current selection and ignores its arguments.
        /// </summary>
        private void powersoftNavigator1_SelectedPageChanged(object sender, EventArgs e)
        {

            PowersoftPage page = powersoftNavigator1.SelectedPage;

            // Page content is created lazily on first visit; later visits reuse the existing
            // control and presenter stored in Tag.
            if (page.Controls.Count == 0)
            {
                // A freshly built page has nothing to undo or redo, so both buttons are turned off
                // before its content is created.
                subjectCommand.UpdateClient("Undo", false);
                subjectCommand.UpdateClient("Redo", false);
                if (page.Name.Equals("Anual"))
                {
                    var centralizerAnualControl = new CentralizerAnualControl
                    {
                        Dock = DockStyle.Fill,
                        MessageService = messageService,
                        Curso = Curso
                    };
                    var presenterAnual = new CentralizerAnualPresenter(centralizerAnualControl);
                    // Data is loaded before the control is placed on the page.
                    presenterAnual.LoadDatos2();
                    // Tag is replaced with the presenter after the page content is created, so
                    // later visits read a presenter instead of a Periodo.
                    page.Tag = presenterAnual;
                    page.Controls.Add(centralizerAnualControl);
                }
                else
                {
                    var centralizerControl = new CentralizerControl
                    {
                        Dock = DockStyle.Fill,
                        MessageService = messageService,
                        Subject = subjectCommand,
                        Curso = Curso,
                        Periodo = page.Tag as Periodo

                    };
                    // The period control receives aggregator events; the yearly control is not
                    // subscribed.
                    eAggregator.SubscribeEvent(centralizerControl);

                    // The period presenter receives the book presenter stored by SetController; it
                    // is null if SetController has not run yet.
                    var presenter = new CentralizerPresenter(centralizerControl) { bookPresenter = this.presenter };
                    page.Tag = presenter;

                    page.Controls.Add(centralizerControl);
                }

            }
            else
            {
                // Only period pages keep their own buttons; the yearly page turns undo and redo
                // off again.
                if (page.Tag is CentralizerPresenter)
                {
                    ((CentralizerPresenter)page.Tag).UpdateButtons();
                }
                else
                {
                    subjectCommand.UpdateClient("Undo", false);
                    subjectCommand.UpdateClient("Redo", false);

                }
            }
        }

        /// <summary>
        /// Example: a tab titled "Periodo 1" becomes "Periodo 1*" and stays that way on later
        /// calls.
        /// </summary>
        public void OnChangeValue()
        {
            // Marks the current page as modified with a single trailing asterisk; repeated changes
            // add no more. Page must be set first.
            if (!Page.Text.EndsWith("*"))
            {
                Page.Text = Page.Text + "*";
            }
        }

        #region IServiceProvider

        /// <summary>
        /// Lookups go to the container first and then fall back to the parent provider given to the
        /// constructor.
        /// </summary>
        object IServiceProvider.GetService(Type serviceType)
        {
            return services.GetService(serviceType);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The navigator fills the control with tabs at the bottom. Reordering is off and close
        /// buttons are hidden, so tabs keep the order in which Periodos added them, which the index
        /// calculation relies on.
        /// </summary>
        private void InitializeComponent()
        {
            this.powersoftNavigator1 = new PowersoftNavigator();
            ((System.ComponentModel.ISupportInitialize)(this.powersoftNavigator1)).BeginInit();
            this.powersoftNavigator1.SuspendLayout();
            this.SuspendLayout();
            // 
            // powersoftNavigator1
            // 
            this.powersoftNavigator1.AllowPageReorder = false;
            this.powersoftNavigator1.Bar.BarOrientation = Powersoft.Controls.Toolkit.VisualOrientation.Bottom;
            this.powersoftNavigator1.Bar.ItemOrientation = Powersoft.Controls.Toolkit.ButtonOrientation.FixedTop;
            this.powersoftNavigator1.Bar.ItemSizing = BarItemSizing.SameWidthAndHeight;
            this.powersoftNavigator1.Bar.TabBorderStyle = Powersoft.Controls.Toolkit.TabBorderStyle.DockEqual;
            this.powersoftNavigator1.Button.ButtonDisplayLogic = ButtonDisplayLogic.None;
            this.powersoftNavigator1.Button.CloseButtonAction = CloseButtonAction.None;
            this.powersoftNavigator1.Button.CloseButtonDisplay = ButtonDisplay.Hide;
            this.powersoftNavigator1.Dock = DockStyle.Fill;
            this.powersoftNavigator1.Location = new Point(0, 0);
            this.powersoftNavigator1.Name = "powersoftNavigator1";
            this.powersoftNavigator1.Size = new Size(800, 500);
            this.powersoftNavigator1.TabIndex = 1;
            this.powersoftNavigator1.Text = "powersoftNavigator1";
            // 
            // CentralizerBookControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.powersoftNavigator1);
            this.Name = "CentralizerBookControl";
            this.Size = new Size(800, 500);
            ((System.ComponentModel.ISupportInitialize)(this.powersoftNavigator1)).EndInit();
            this.powersoftNavigator1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
