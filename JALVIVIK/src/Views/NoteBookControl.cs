/*
 * Hosts a tabbed notebook with one tab per period plus a final Boletin tab, and builds each tab's
 * content the first time that tab is selected. Setting Periodos creates the tabs, selects the tab
 * for the active period and loads it, then hooks the navigator so that later tab switches go
 * through OnSelectedPageChanged. That handler creates a NotesControl with a NotesPresenter, or a
 * BoletinControl with a BoletinPresenter, hands them the shared services, and stores the presenter
 * in the tab's Tag in place of the period. TabChanged is raised after every switch, and
 * OnChangeValue marks the Page tab as edited.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Powersoft.Controls.Navigator;
using System.ComponentModel.Design;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views.ViewContracts;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Infrastructure.EAggregator;
using JALVIVIK.Infrastructure;
using System.Drawing;
using System.Linq;

namespace JALVIVIK.Presentation.Views
{
    public partial class NoteBookControl : UserControl, INoteBookControl, IServiceProvider
    {
        /// <summary>
        /// The ServiceContainer sends lookups not registered here on to baseServices. The three
        /// services resolved here are the ones handed to every tab's control.
        /// </summary>
        public NoteBookControl(IServiceProvider baseServices)
        {
            services = new ServiceContainer(baseServices);
            EventAggregator = services.GetService<IEventAggregator>();
            SubjectCommand = services.GetService<ISubjectCommand>();
            MessageService = services.GetService<IMessageService>();
            InitializeComponent();
        }


        public PowersoftPageCollection Pages
        {
            get
            {
                return navigator.Pages;
            }
        }

        public PowersoftPage SelectedPage
        {
            get
            {
                return navigator.SelectedPage;
            }
        }

        public int SelectedIndex
        {
            get
            {
                return navigator.SelectedIndex;
            }
        }

        public PowersoftPage Page
        {
            get
            {
                return page;
            }
            set
            {
                page = value;
            }
        }

        public CursoMateria CursoMateria
        {
            get
            {
                return cursoMateria;
            }
            set
            {
                cursoMateria = value;
            }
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
        public IMessageService MessageService
        {
            get
            {
                return messageService;
            }
            set
            {
                messageService = value;
            }
        }

        public IEventAggregator EventAggregator
        {
            get
            {
                return eventAggregator;
            }
            set
            {
                eventAggregator = value;
            }
        }

        public event Action TabChanged;
        /// <summary>
        /// Loads the first tab at once, so SetController and CursoMateria must already be set for
        /// that tab to receive them.
        /// </summary>
        public IList<Periodo> Periodos
        {
            set
            {
                foreach (Periodo item in value)
                {
                    // "Grade" is the name the main window gives the buttons of a grade tab.
                    var periodoPage = new PowersoftPage()
                    {
                        Text = item.descripcion,
                        Name = "Grade",
                        TextDescription = item.id.ToString()
                    };
                    periodoPage.StateSelected.Tab.Back.Color1 = Color.Orange;
                    navigator.Pages.Add(periodoPage);
                    // The Periodo in Tag is read once, when the tab first loads, and is then
                    // replaced by its presenter.
                    periodoPage.Tag = item;
                }

                var ddd = new PowersoftPage()
                {
                    Text = "Boletin",
                    Name = "Boletin",
                    TextDescription = "Boletin"
                };
                ddd.StateSelected.Tab.Back.Color1 = Color.Orange;
                navigator.Pages.Add(ddd);

                // Uses the first period whose estado is true and takes its id minus one as the tab
                // index, with 0 as the fallback. For example, an active period with id 3 selects
                // index 2. This relies on period ids starting at 1 in tab order.
                int periodoIndex = AppData.Periodos.FirstOrDefault(r => r.estado).Return(c => c.id - 1, 0);
                navigator.SelectedIndex = periodoIndex;
                // SelectedIndex is set before the handler is attached, so this direct call loads
                // the first tab, and attaching afterwards keeps that load from running twice.
                OnSelectedPageChanged(null, null);
                navigator.SelectedPageChanged += OnSelectedPageChanged;
            }
        }

        public void SetController(NoteBookPresenter presenter)
        {
            this.presenter = presenter;
        }

        /// <summary>
        /// A tab with no child controls has never been shown, so its view and presenter are built
        /// here once. After that, its Tag holds the presenter rather than the Periodo.
        /// </summary>
        void OnSelectedPageChanged(object sender, EventArgs e)
        {
            var page = navigator.SelectedPage;
            if (page.Controls.Count == 0)
            {
                // Both buttons start disabled for any tab being built, whether Boletin or a
                // period.
                SubjectCommand.UpdateClient("ENABLE_SAVE_BUTTON_AULAS_NOTAS", false);
                SubjectCommand.UpdateClient("ENABLE_CYPHER_BUTTON_AULAS_NOTAS", false);
                if (page.Name.Equals("Boletin"))
                {
                    var boletinControl = new BoletinControl()
                    {
                        Dock = DockStyle.Fill,
                        CursoMateria = CursoMateria,
                        MessageService = MessageService
                    };
                    EventAggregator.SubscribeEvent(boletinControl);
                    var boletinPresenter = new BoletinPresenter(boletinControl);
                    page.Tag = boletinPresenter;
                    page.Controls.Add(boletinControl);
                }
                else
                {
                    // Periodo is read from page.Tag before the Tag is overwritten with the
                    // presenter below. Swapping that order would leave Periodo null.
                    var notesControl = new NotesControl()
                    {
                        Dock = DockStyle.Fill,
                        MessageService = MessageService,
                        SubjectCommand = SubjectCommand,
                        EventAggregator = EventAggregator,
                        CursoMateria = CursoMateria,
                        Periodo = page.Tag as Periodo
                    };
                    EventAggregator.SubscribeEvent(notesControl);

                    // bookPresenter is whatever SetController stored, and it is null if
                    // SetController has not been called yet.
                    var notesPresenter = new NotesPresenter(notesControl)
                    {
                        bookPresenter = presenter
                    };
                    page.Tag = notesPresenter;
                    page.Controls.Add(notesControl);
                }
            }
            else if (page.Tag is NotesPresenter)
            {
                ((NotesPresenter)page.Tag).UpdateButtons();
            }
            else
            {
                // Reached for an already loaded tab whose Tag is not a NotesPresenter, which here
                // is the Boletin tab, so both buttons are turned off again.
                SubjectCommand.UpdateClient("ENABLE_SAVE_BUTTON_AULAS_NOTAS", false);
                SubjectCommand.UpdateClient("ENABLE_CYPHER_BUTTON_AULAS_NOTAS", false);
            }

            // Raised on every switch, including the direct call from the Periodos setter.
            if (TabChanged != null)
                TabChanged();
        }

        /// <summary>
        /// Appends an asterisk to the Page tab's text at most once: Periodo 1 becomes Periodo 1*,
        /// and a second call leaves it as is. Nothing happens while Page is null.
        /// </summary>
        public void OnChangeValue()
        {
            if (Page != null && !Page.Text.EndsWith("*"))
            {
                Page.Text = Page.Text + "*";
            }
        }

        /// <summary>
        /// Explicit implementation, so callers reach the container only through an IServiceProvider
        /// reference.
        /// </summary>
        object IServiceProvider.GetService(Type serviceType)
        {
            return services.GetService(serviceType);
        }

        NoteBookPresenter presenter;
        ServiceContainer services;

        PowersoftPage page;
        CursoMateria cursoMateria;
        ISubjectCommand subjectCommand;
        IMessageService messageService;
        IEventAggregator eventAggregator;
    }
}
