using Translator = JALVIVIK.Presentation.Resources.Localization.Translator;
using JALVIVIK.CoreServices.Properties;
using JALVIVIK.Packages.Logger;
using JALVIVIK.Packages.ListControl;
using Powersoft.Controls.Toolkit;


namespace JALVIVIK.Presentation.Views
{
    public class HomeView : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private PowersoftPanel panel1;
        private PowersoftLabel pRecentFiles;
        private PowersoftLabel pGettingStarted;
        private PowersoftButton bHelp;
        private PowersoftButton bImport;
        private PowersoftButton bOpen;
        private System.Windows.Forms.ImageList imageList;
        private ListControl listControl1;
        Models.Paths paths = new Models.Paths();
        public HomeView()
        {
            InitializeComponent();
            for (int i = 0; i < Paths().RecentFiles.Count; i++)
            {
                if (i >= 10)
                    break;
                if (System.IO.File.Exists(Paths().RecentFiles[i]))
                {
                    System.IO.FileInfo fiEntry = new System.IO.FileInfo(Paths().RecentFiles[i]);
                    string filename = System.IO.Path.GetFileName(Paths().RecentFiles[i]);
                    string subname = System.IO.Path.GetDirectoryName(Paths().RecentFiles[i]);
                    System.DateTime dt = fiEntry.CreationTime;
                    listControl1.Add(filename, subname, dt.ToString(Translator.t91), imageList.Images.Count > 0 ? imageList.Images[0] : null);
                }
            }
        }
        Models.Paths Paths()
        {
            return paths;
        }
        void Paths(Models.Paths value)
        {
            paths = value;
        }
        private void GoToCategory(object sender, System.EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new PowersoftPanel();
            this.listControl1 = new ListControl();
            this.pRecentFiles = new PowersoftLabel();
            this.pGettingStarted = new PowersoftLabel();
            this.bHelp = new PowersoftButton();
            this.bImport = new PowersoftButton();
            this.bOpen = new PowersoftButton();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listControl1);
            this.panel1.Controls.Add(this.pRecentFiles);
            this.panel1.Controls.Add(this.pGettingStarted);
            this.panel1.Controls.Add(this.bHelp);
            this.panel1.Controls.Add(this.bImport);
            this.panel1.Controls.Add(this.bOpen);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = Translator.gd(-1759782153);
            this.panel1.Size = new System.Drawing.Size(873, 573);
            this.panel1.TabIndex = 0;
            // 
            // listControl1
            // 
            this.listControl1.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.listControl1.Location = new System.Drawing.Point(37, 96);
            this.listControl1.Margin = new System.Windows.Forms.Padding(0);
            this.listControl1.Name = Translator.gd(-1759788590);
            this.listControl1.Size = new System.Drawing.Size(512, 441);
            this.listControl1.TabIndex = 6;
            // 
            // pRecentFiles
            // 
            this.pRecentFiles.Location = new System.Drawing.Point(37, 63);
            this.pRecentFiles.Name = Translator.gd(-1759788595);
            this.pRecentFiles.Size = new System.Drawing.Size(168, 26);
            this.pRecentFiles.StateCommon.ShortText.Font = new System.Drawing.Font(Translator.gd(-1759789844), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pRecentFiles.TabIndex = 4;
            this.pRecentFiles.Values.Text = Translator.gd(-1759788548);
            // 
            // pGettingStarted
            // 
            this.pGettingStarted.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.pGettingStarted.Location = new System.Drawing.Point(569, 63);
            this.pGettingStarted.Name = Translator.gd(-1759788778);
            this.pGettingStarted.Size = new System.Drawing.Size(78, 26);
            this.pGettingStarted.StateCommon.ShortText.Font = new System.Drawing.Font(Translator.gd(-1759789844), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pGettingStarted.TabIndex = 3;
            this.pGettingStarted.Values.Text = Translator.gd(-1759788793);
            // 
            // bHelp
            // 
            this.bHelp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.bHelp.AutoSize = true;
            this.bHelp.Location = new System.Drawing.Point(569, 257);
            this.bHelp.Name = Translator.gd(-1759788747);
            this.bHelp.Size = new System.Drawing.Size(270, 75);
            this.bHelp.StateCommon.Content.AdjacentGap = 10;
            this.bHelp.StateCommon.Content.Image.Effect = PaletteImageEffect.Light;
            this.bHelp.StateCommon.Content.Image.ImageH = PaletteRelativeAlign.Near;
            this.bHelp.StateCommon.Content.Image.ImageV = PaletteRelativeAlign.Center;
            this.bHelp.StateCommon.Content.LongText.TextH = PaletteRelativeAlign.Near;
            this.bHelp.StateCommon.Content.LongText.TextV = PaletteRelativeAlign.Far;
            this.bHelp.StateCommon.Content.Padding = new System.Windows.Forms.Padding(10);
            this.bHelp.StateCommon.Content.ShortText.Font = new System.Drawing.Font(Translator.gd(-1759789844), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHelp.StateCommon.Content.ShortText.TextH = PaletteRelativeAlign.Near;
            this.bHelp.StateCommon.Content.ShortText.TextV = PaletteRelativeAlign.Center;
            this.bHelp.TabIndex = 2;
            this.bHelp.Values.ExtraText = Translator.gd(-1759788762);
            this.bHelp.Values.Image = Properties.Resources.computer_help;
            this.bHelp.Values.Text = Translator.gd(-1759788675);
            this.bHelp.Click += new System.EventHandler(this.GoToCategory);
            // 
            // bImport
            // 
            this.bImport.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.bImport.AutoSize = true;
            this.bImport.Location = new System.Drawing.Point(569, 176);
            this.bImport.Name = Translator.gd(-1759788695);
            this.bImport.Size = new System.Drawing.Size(270, 75);
            this.bImport.StateCommon.Content.AdjacentGap = 10;
            this.bImport.StateCommon.Content.Image.Effect = PaletteImageEffect.Light;
            this.bImport.StateCommon.Content.Image.ImageH = PaletteRelativeAlign.Near;
            this.bImport.StateCommon.Content.Image.ImageV = PaletteRelativeAlign.Center;
            this.bImport.StateCommon.Content.LongText.TextH = PaletteRelativeAlign.Near;
            this.bImport.StateCommon.Content.LongText.TextV = PaletteRelativeAlign.Far;
            this.bImport.StateCommon.Content.Padding = new System.Windows.Forms.Padding(10);
            this.bImport.StateCommon.Content.ShortText.Font = new System.Drawing.Font(Translator.gd(-1759789844), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bImport.StateCommon.Content.ShortText.TextH = PaletteRelativeAlign.Near;
            this.bImport.StateCommon.Content.ShortText.TextV = PaletteRelativeAlign.Center;
            this.bImport.TabIndex = 1;
            this.bImport.Values.ExtraText = Translator.gd(-1759788900);
            this.bImport.Values.Image = Properties.Resources.address_book_new;
            this.bImport.Values.Text = Translator.gd(-1759788890);
            // 
            // bOpen
            // 
            this.bOpen.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.bOpen.AutoSize = true;
            this.bOpen.Location = new System.Drawing.Point(569, 95);
            this.bOpen.Name = Translator.gd(-1759788886);
            this.bOpen.Size = new System.Drawing.Size(270, 75);
            this.bOpen.StateCommon.Content.AdjacentGap = 10;
            this.bOpen.StateCommon.Content.Image.Effect = PaletteImageEffect.Light;
            this.bOpen.StateCommon.Content.Image.ImageH = PaletteRelativeAlign.Near;
            this.bOpen.StateCommon.Content.Image.ImageV = PaletteRelativeAlign.Center;
            this.bOpen.StateCommon.Content.LongText.TextH = PaletteRelativeAlign.Near;
            this.bOpen.StateCommon.Content.LongText.TextV = PaletteRelativeAlign.Far;
            this.bOpen.StateCommon.Content.Padding = new System.Windows.Forms.Padding(10);
            this.bOpen.StateCommon.Content.ShortText.Font = new System.Drawing.Font(Translator.gd(-1759789844), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bOpen.StateCommon.Content.ShortText.TextH = PaletteRelativeAlign.Near;
            this.bOpen.StateCommon.Content.ShortText.TextV = PaletteRelativeAlign.Center;
            this.bOpen.TabIndex = 0;
            this.bOpen.Values.ExtraText = Translator.gd(-1759788840);
            this.bOpen.Values.Image = Properties.Resources.folder_open;
            this.bOpen.Values.Text = Translator.gd(-1759788830);
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // HomeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = Translator.gd(-1759789034);
            this.Size = new System.Drawing.Size(873, 573);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
