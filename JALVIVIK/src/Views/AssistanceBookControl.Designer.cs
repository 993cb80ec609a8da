using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JALVIVIK.CoreServices;
using JALVIVIK.Infrastructure;
using JALVIVIK.Infrastructure.EAggregator;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Packages;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views.ViewContracts;
using Powersoft.Controls.Navigator;

namespace JALVIVIK.Presentation.Views
{
    class AssistanceBookControl : UserControl, IAssistanceBookControl, IServiceProvider
    {
        AssistanceBookPresenter _presenter;
        readonly System.ComponentModel.Design.ServiceContainer _services;

        #region IServiceProvider Members
        public AssistanceBookControl(IServiceProvider parent)
        {
            _services = new System.ComponentModel.Design.ServiceContainer(parent);
            this.EventAggregator = _services.GetService<IEventAggregator>();
            this.SubjectCommand = _services.GetService<ISubjectCommand>();
            this.MessageService = _services.GetService<IMessageService>();

            InitializeComponent();
        }

        /// <summary>
        /// Gets the service object of the specified type.
        /// </summary>
        object IServiceProvider.GetService(Type serviceType)
        {
            return _services.GetService(serviceType);
        }
        #endregion

        public PowersoftPageCollection Pages => this.powersoftNavigator1.Pages;
        public PowersoftPage SelectedPage => this.powersoftNavigator1.SelectedPage;
        public int SelectedIndex => this.powersoftNavigator1.SelectedIndex;

        public PowersoftPage Page { get; set; }
        public CursoMateria CursoMateria { get; set; }

        public ISubjectCommand SubjectCommand { get; set; }
        public IEventAggregator EventAggregator { get; set; }
        public IMessageService MessageService { get; set; }

        public string[] Months
        {
            set
            {
                int num = 2;
                foreach (var m in value)
                {
                    var page = new PowersoftPage()
                    {
                        Text = m,
                        Name = num.ToString(), TextDescription = num.ToString(), Tag = num
                    };
                    page.StateSelected.Tab.Back.Color1 = Color.Orange;
                    this.Pages.Add(page);
                    num++;
                }
                var mMonth = DateTime.Now.Month;
                var pageKey = mMonth.ToString();

                if (this.Pages[pageKey]==null)
                {
                    this.powersoftNavigator1.SelectedIndex = 0;
                }
                else
                {
                    this.powersoftNavigator1.SelectedPage = this.Pages[pageKey];
                }

                this.powersoftNavigator1_SelectedPageChanged(null, null);
                this.powersoftNavigator1.SelectedPageChanged += this.powersoftNavigator1_SelectedPageChanged;
            }
        }

        public IList<Periodo> Periodos
        {
            set
            {
                foreach (var p in value)
                {
                    var page = new PowersoftPage()
                    {
                        Text = p.descripcion,
                        Name = p.descripcion, TextDescription = p.id.ToString(), Tag = p.id
                    };
                    page.StateSelected.Tab.Back.Color1 = Color.Orange;
                    this.Pages.Add(page);
                }

                var periodo = AppData.Periodos.FirstOrDefault(p => p.estado);
                if (periodo == null)
                {
                    this.powersoftNavigator1.SelectedIndex = 0;
                }
                else
                {
                    this.powersoftNavigator1.SelectedIndex = periodo.id - 1;
                }

                this.powersoftNavigator1_SelectedPageChanged(null, null);
                this.powersoftNavigator1.SelectedPageChanged += this.powersoftNavigator1_SelectedPageChanged;
            }
        }

        public void SetController(AssistanceBookPresenter presenter)
        {
            _presenter = presenter;
            _presenter.Name =nameof(AssistanceBookControl);
        }

        AssistanceControl assistanceControl;
        private void powersoftNavigator1_SelectedPageChanged(object sender, EventArgs e)
        {
            var p = this.powersoftNavigator1.SelectedPage;
            if (p.Controls.Count == 0)
            {
                this.SubjectCommand.UpdateClient("edtNoClases", false);
                this.SubjectCommand.UpdateClient("edtCommonDate", false);
                this.assistanceControl = new AssistanceControl
                {
                    Dock = DockStyle.Fill,
                    MessageService = this.MessageService,
                    SubjectCommand = this.SubjectCommand,
                    EventAggregator = this.EventAggregator,
                    CursoMateria= this.CursoMateria,
                    Periodo=(int)p.Tag
                };
                this.EventAggregator.SubscribeEvent(this.assistanceControl);
                var assistancePresenter=new AssistancePresenter(this.assistanceControl) { 
                    bookPresenter=this._presenter
               };
          
                p.Tag = assistancePresenter;
                p.Controls.Add(this.assistanceControl);
            }
            else
            {
                ((AssistancePresenter)p.Tag).UpdateButtons();
            }
        }

        public void OnChangeValue()
        {
            if (Page != null && !Page.Text.EndsWith("*"))
            {
                Page.Text += "*";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar 
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.powersoftNavigator1 = new Powersoft.Controls.Navigator.PowersoftNavigator();
            ((System.ComponentModel.ISupportInitialize)(this.powersoftNavigator1)).BeginInit();
            this.powersoftNavigator1.SuspendLayout();
            this.SuspendLayout();
      
            // 
            // powersoftNavigator1
            // 
            this.powersoftNavigator1.AllowPageReorder = false;
            this.powersoftNavigator1.Bar.BarOrientation = Powersoft.Controls.Toolkit.VisualOrientation.Bottom;
            this.powersoftNavigator1.Bar.ItemOrientation = Powersoft.Controls.Toolkit.ButtonOrientation.FixedTop;
            this.powersoftNavigator1.Bar.ItemSizing = Powersoft.Controls.Navigator.BarItemSizing.SameWidthAndHeight;
            this.powersoftNavigator1.Bar.TabBorderStyle = Powersoft.Controls.Toolkit.TabBorderStyle.DockEqual;
            this.powersoftNavigator1.Button.ButtonDisplayLogic = Powersoft.Controls.Navigator.ButtonDisplayLogic.None;
            this.powersoftNavigator1.Button.CloseButtonAction = Powersoft.Controls.Navigator.CloseButtonAction.None;
            this.powersoftNavigator1.Button.CloseButtonDisplay = Powersoft.Controls.Navigator.ButtonDisplay.Logic;
            this.powersoftNavigator1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.powersoftNavigator1.Location = new System.Drawing.Point(0, 0);
            this.powersoftNavigator1.Name = "powersoftNavigator1";
            this.powersoftNavigator1.Size = new System.Drawing.Size(800, 500);
            this.powersoftNavigator1.TabIndex = 1;
            this.powersoftNavigator1.Text = "powersoftNavigator1";
            // 
            // AssistanceBookControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.powersoftNavigator1);
            this.Name = "AssistanceBookControl";
            this.Size = new System.Drawing.Size(800, 500);
            ((System.ComponentModel.ISupportInitialize)(this.powersoftNavigator1)).EndInit();
            this.powersoftNavigator1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private PowersoftNavigator powersoftNavigator1;


        #endregion
    }
}
