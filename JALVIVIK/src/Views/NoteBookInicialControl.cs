/*
 * Hosts a tabbed notebook with one tab per period, followed by an Antropometria tab and a
 * supplies-list tab, and builds each tab's content the first time that tab is selected. It takes
 * no services in its constructor. CursoMateria, SubjectCommand, EventAggregator, MessageService
 * and the presenter from SetController must be set before Periodos, because that setter loads the
 * active period's tab at once. OnSelectedPageChanged picks the view by tab name, pairs it with a
 * presenter linked to the notebook presenter, and replaces the tab's Tag with that presenter.
 * TabChanged is raised on every switch, and OnChangeValue marks the Page tab as edited.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views.ViewContracts;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Infrastructure.EAggregator;
using JALVIVIK.Infrastructure;
using System.Linq;

namespace JALVIVIK.Presentation.Views
{
    public partial class NoteBookInicialControl : UserControl, INoteBookInicialControl
    {
        public NoteBookInicialControl()
        {
            InitializeComponent();
        }

        public event Action TabChanged;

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

        public Powersoft.Controls.Navigator.PowersoftPageCollection Pages
        {
            get
            {
                return navigator.Pages;
            }
        }

        public Powersoft.Controls.Navigator.PowersoftPage SelectedPage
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

        /// <summary>
        /// Set from outside and separate from the selected tab. This is the tab that OnChangeValue
        /// marks.
        /// </summary>
        public Powersoft.Controls.Navigator.PowersoftPage Page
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

        /// <summary>
        /// Tags are set inside the initializer here, so each period tab carries its Periodo from
        /// the moment it is added.
        /// </summary>
        public IList<Periodo> Periodos
        {
            set
            {
                foreach (Periodo item in value)
                {
                    // The main window sets its buttons by these tab names: "Grade" for a period,
                    // "AreaFocal" for the supplies list.
                    var periodoPage = new Powersoft.Controls.Navigator.PowersoftPage()
                    {
                        Text = item.descripcion,
                        Name = "Grade",
                        TextDescription = item.id.ToString(),
                        Tag = item
                    };
                    periodoPage.StateSelected.Tab.Back.Color1 = Color.Orange;
                    navigator.Pages.Add(periodoPage);
                }

                // The two fixed tabs come after all period tabs, so they never shift the period
                // indexes used below.
                var antropometriaPage = new Powersoft.Controls.Navigator.PowersoftPage()
                {
                    Text = "Antropometria",
                    Name = "Antropometria",
                    TextDescription = "Antropometria"
                };
                antropometriaPage.StateSelected.Tab.Back.Color1 = Color.Orange;
                antropometriaPage.Visible = true;
                navigator.Pages.Add(antropometriaPage);

                var listaUtilesPage = new Powersoft.Controls.Navigator.PowersoftPage()
                {
                    Text = "Lis. Utiles",
                    Name = "AreaFocal",
                    TextDescription = "ListaUtiles"
                };
                listaUtilesPage.StateSelected.Tab.Back.Color1 = Color.Orange;
                listaUtilesPage.Visible = true;
                navigator.Pages.Add(listaUtilesPage);

                // Takes the first period with estado true and uses its id minus one as the tab
                // index, with 0 as the fallback. With an active period of id 1, the first tab is
                // selected.
                int periodoIndex = AppData.Periodos.FirstOrDefault(r => r.estado).Return(c => c.id - 1, 0);
                navigator.SelectedIndex = periodoIndex;
                // Called directly because the handler is attached only afterwards, and the
                // initially selected tab would otherwise stay empty.
                OnSelectedPageChanged(null, null);
                navigator.SelectedPageChanged += OnSelectedPageChanged;
            }
        }

        public void SetController(NoteBookInicialPresenter presenter)
        {
            this.presenter = presenter;
        }

        /// <summary>
        /// Empty tabs are built on first view, matched by Name: Antropometria, AreaFocal, and
        /// anything else is treated as a period tab. Tabs that are already built are left alone,
        /// and no buttons are updated here.
        /// </summary>
        void OnSelectedPageChanged(object sender, EventArgs e)
        {
            var page = navigator.SelectedPage;
            if (page.Controls.Count == 0)
            {
                if (page.Name.Equals("Antropometria"))
                {
                    // Gets the aggregator as a property but, unlike the period view, is not
                    // subscribed to it here.
                    var antropometricaControl = new AntropometricaControl()
                    {
                        Dock = DockStyle.Fill,
                        CursoMateria = CursoMateria,
                        SubjectCommand = SubjectCommand,
                        EventAggregator = EventAggregator,
                        MessageService = MessageService
                    };
                    var antropometricaPresenter = new AntropometricaPresenter(antropometricaControl)
                    {
                        bookPresenter = presenter
                    };
                    page.Controls.Add(antropometricaControl);
                    page.Tag = antropometricaPresenter;
                }
                else if (page.Name.Equals("AreaFocal"))
                {
                    var listaUtilesControl = new ListaUtilesControl()
                    {
                        Dock = DockStyle.Fill,
                        CursoMateria = CursoMateria,
                        SubjectCommand = SubjectCommand,
                        EventAggregator = EventAggregator,
                        MessageService = MessageService
                    };
                    var listaUtilesPresenter = new ListaUtilesPresenter(listaUtilesControl)
                    {
                        bookPresenter = presenter
                    };
                    page.Controls.Add(listaUtilesControl);
                    page.Tag = listaUtilesPresenter;
                }
                else
                {
                    // Periodo comes from the Tag set in the Periodos setter and must be read
                    // before the Tag is replaced by the presenter.
                    var notesControl = new NotesInicialControl()
                    {
                        Dock = DockStyle.Fill,
                        CursoMateria = CursoMateria,
                        Periodo = page.Tag as Periodo,
                        SubjectCommand = SubjectCommand,
                        EventAggregator = EventAggregator,
                        MessageService = MessageService
                    };
                    // Throws if EventAggregator has not been set, so EventAggregator must be
                    // assigned before Periodos.
                    EventAggregator.SubscribeEvent(notesControl);

                    // bookPresenter is what SetController stored. Call SetController first, or the
                    // first tab's presenter is linked to null.
                    var notesPresenter = new NotesInicialPresenter(notesControl)
                    {
                        bookPresenter = presenter
                    };
                    page.Controls.Add(notesControl);
                    page.Tag = notesPresenter;
                }

            }

            if (TabChanged != null)
                TabChanged();
        }


        /// <summary>
        /// Adds a trailing asterisk to the Page tab's text once: Lis. Utiles becomes Lis. Utiles*,
        /// and later calls change nothing. With Page null it does nothing.
        /// </summary>
        public void OnChangeValue()
        {
            if (Page != null && !Page.Text.EndsWith("*"))
            {
                Page.Text = Page.Text + "*";
            }
        }




        /// <summary>
        /// Assigned by SetController and passed to every child presenter as bookPresenter.
        /// </summary>
        NoteBookInicialPresenter presenter;
        CursoMateria cursoMateria;
        Powersoft.Controls.Navigator.PowersoftPage page;
        ISubjectCommand subjectCommand;
        IEventAggregator eventAggregator;
        IMessageService messageService;
    }
}
