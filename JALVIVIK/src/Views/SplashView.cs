/*
 * Shows a borderless, topmost splash form that slides and fades two scaled images in while a short
 * series of background steps runs, then closes itself. OnLoad scales the resource images and
 * starts a UI timer whose ticks call DrawFrame, which uses a shared frame counter to derive each
 * image's position and opacity. When the form is first shown, the Shown handler sets a status
 * label between awaited worker tasks (fixed waits and iText font registration), then stops the
 * timer and closes. Each frame gives the picture boxes fresh faded copies and disposes the
 * previous copy, but keeps the scaled source bitmaps.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using JALVIVIK.CoreServices;
using iText.Kernel.Font;

namespace JALVIVIK.Presentation.Views
{
	public class SplashView : System.Windows.Forms.Form {
		public SplashView() {
			InitializeComponent();
		}

		private void SplashView_Load(object sender, EventArgs e) {
		}

		/// <summary>
		/// LoadBitmaps must run before SetPanelPositions, because the vertical centring reads the
		/// flag box height that LoadBitmaps sets. The timer starts last, so the first tick already
		/// has both source bitmaps.
		/// </summary>
		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			LoadBitmaps();
			SetPanelPositions();
			animationTimer = new System.Windows.Forms.Timer();
			// About 60 ticks per second.
			animationTimer.Interval = 17;
			animationTimer.Tick += DrawFrame;
			animationTimer.Enabled = true;
			animationTimer.Start();
		}

		/// <summary>
		/// Scaled, fully opaque source bitmaps. Every frame's faded copy is made from them, so
		/// DrawFrame checks against them and never disposes them.
		/// </summary>
		Bitmap teldelixBitmap;
		Bitmap flagBitmap;
		System.Windows.Forms.Timer animationTimer;
		/// <summary>
		/// Starts at 0, goes up by one per tick and is never reset. It drives both animations,
		/// which stop changing after frame 20.
		/// </summary>
		int currentFrame;

		private void DrawFrame(object sender, EventArgs e) {
			// Logo slides right 2 scaled pixels per frame and stops at 20, reached at frame 10;
			// its fade also completes at frame 10.
			teldelixPictureBox.Left = (int)Math.Min(DisplayHelper.ScalingFactorX * currentFrame * 2.0f, DisplayHelper.ScalingFactorX * 20.0f);
			// Each tick builds a new faded copy from the unfaded source bitmap, so alpha never
			// compounds across frames.
			var teldelixBitmapAlpha = AdjustImageAlpha(teldelixBitmap, Math.Min(currentFrame / 10.0f, 1.0f));
			// The old image is kept until the new one is assigned, so the box never holds a
			// disposed bitmap. On the first tick the old image is the source bitmap from
			// LoadBitmaps, which the check below skips.
			var previousTeldelixImage = teldelixPictureBox.Image;
			teldelixPictureBox.Image = teldelixBitmapAlpha;
			if (previousTeldelixImage != null && previousTeldelixImage != teldelixBitmap) {
				previousTeldelixImage.Dispose();
			}
			teldelixPictureBox.Visible = true;
			// Horizontal position that centres the flag in the form, e.g. form width 540 and
			// bitmap width 200 give 170.
			var center = Width / 2 - flagBitmap.Width / 2;
			// Flag animation starts 4 frames after the logo, so both appear staggered.
			if (currentFrame >= 4) {
				// Flag slide uses ease-out: x goes 0 to 1 over frames 4 to 20 as 1-(1-t)^2, e.g.
				// frame 12 gives t=0.5, x=0.75. The box starts 30 scaled pixels left of centre and
				// ends centred.
				var x = 1 - Math.Pow(Math.Max(1d - (currentFrame - 4) / 16d, 0), 2);
				// At frame 4, x is 0 and the box sits 30 scaled pixels left of centre. With scale
				// 1.25, the subtraction truncates 37.5 to 37 and the ceiling at x=1 gives 38, so
				// the final left is centre plus 1.
				flagsPictureBox.Left = center - (int)(30 * DisplayHelper.ScalingFactorX) + (int)Math.Ceiling(x * (30 * DisplayHelper.ScalingFactorX));
				// The flag's opacity follows a linear rise over the same 16 frames, e.g. frame 12
				// gives alpha 0.5 while the slide is already at 0.75.
				var flagsBitmapAlpha = AdjustImageAlpha(flagBitmap, Math.Min((currentFrame - 4) / 16f, 1.0f));
				var previousFlagsImage = flagsPictureBox.Image;
				flagsPictureBox.Image = flagsBitmapAlpha;
				if (previousFlagsImage != null && previousFlagsImage != flagBitmap) {
					previousFlagsImage.Dispose();
				}
				flagsPictureBox.Visible = true;
			}
			// Forces an immediate repaint so the frame shows even while the message loop is busy.
			Update();
			currentFrame++;
		}

		/// <summary>
		/// Returns a new bitmap of the same size that the caller owns. The source image is only
		/// read.
		/// </summary>
		private static Bitmap AdjustImageAlpha(Image image, float alpha) {
			var result = new Bitmap(image.Width, image.Height);
			var resultGraphics = Graphics.FromImage(result);
			// A new ColorMatrix is the identity, so after the next assignment only the alpha
			// channel differs from the source.
			var colorMatrix = new ColorMatrix();
			// Matrix33 scales the alpha channel only; 0 is fully transparent, 1 keeps the original
			// opacity.
			colorMatrix.Matrix33 = alpha;
			var attributes = new ImageAttributes();
			attributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
			resultGraphics.DrawImage(image, new System.Drawing.Rectangle(0, 0, result.Width, result.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
			attributes.Dispose();
			resultGraphics.Dispose();
			return result;
		}

		private void LoadBitmaps() {
			var teldelixOriginal = ReflectionManager.GetResourceImage(GetType(), "Teldelix_Fondo");
			var flagsOriginal = ReflectionManager.GetResourceImage(GetType(), "LogoTeldelix_Fondo");
			// Images are drawn at half size, then scaled by the display factor; ceiling keeps a
			// nonzero dimension from rounding down to zero.
			var newTeldelixSize = new Size((int)Math.Ceiling(teldelixOriginal.Width * (DisplayHelper.ScalingFactorX / 2.0f)), (int)Math.Ceiling(teldelixOriginal.Height * (DisplayHelper.ScalingFactorY / 2.0f)));
			// Resamples to the target size, e.g. a 400-pixel-wide resource at scale 1.0 becomes
			// 200 wide.
			teldelixBitmap = new Bitmap(teldelixOriginal, newTeldelixSize);
			teldelixPictureBox.Image = teldelixBitmap;
			teldelixPictureBox.Size = teldelixBitmap.Size;
			var newFlagSize = new Size((int)Math.Ceiling(flagsOriginal.Width * (DisplayHelper.ScalingFactorX / 2.0f)), (int)Math.Ceiling(flagsOriginal.Height * (DisplayHelper.ScalingFactorY / 2.0f)));
			flagBitmap = new Bitmap(flagsOriginal, newFlagSize);
			flagsPictureBox.Image = flagBitmap;
			flagsPictureBox.Size = flagBitmap.Size;
		}

		private void SetPanelPositions() {
			// Only the vertical position is fixed here; the horizontal position is set each frame.
			flagsPictureBox.Top = Height / 2 - flagsPictureBox.Height / 2;
		}

		private void BuildThreads() {
			Thread LoadPrimaryThread = new Thread(LoadPrimaryData);
			Thread LoadSecondaryThread = new Thread(LoadSecondaryData);
			Thread LoadTertiaryThread = new Thread(LoadTertiaryData);

			LoadPrimaryThread.Start();
			LoadPrimaryThread.Join();
			conectandoLabel.Text = "Conectando";

			LoadSecondaryThread.Start();
			LoadSecondaryThread.Join();
			conectandoLabel.Text = "Finalizando carga";

			LoadTertiaryThread.Start();
			LoadTertiaryThread.Join();
			conectandoLabel.Text = "Listo";
			Close();
		}

		private void LoadPrimaryData() {
			WaitLoadingStep();
		}

		private void LoadSecondaryData() {
			WaitLoadingStep();
		}

		private void WaitLoadingStep()
		{
			// Blocks the calling thread. The Shown handler runs it through Task.Run, so the UI
			// thread keeps ticking the animation.
			Thread.Sleep(250);
		}

		private void LoadTertiaryData() {
			WaitLoadingStep();
		}

		/// <summary>
		/// Async void so the label updates run on the UI thread while waits and font registration
		/// run on worker threads; the timer must stop before Close.
		/// </summary>
		private async void SplashView_Shown(object sender, EventArgs e) {
			conectandoLabel.Text = "Conectando";
			await Task.Run(() => WaitLoadingStep());
			conectandoLabel.Text = "Finalizando carga";
			await Task.Run(() => WaitLoadingStep());
			conectandoLabel.Text = "Cargando fuentes";
			await Task.Run(() => LoadFonts());
			conectandoLabel.Text = "Listo";
			await Task.Run(() => WaitLoadingStep());
			animationTimer.Stop();
			Close();
		}

		private void LoadFonts()
		{
			// Registers system font folders with iText so PDF output can resolve installed fonts
			// by name.
			PdfFontFactory.RegisterSystemDirectories();
		}

		/// <summary>
		/// The version label appears with the flag image, on the first frame the flag becomes
		/// visible.
		/// </summary>
		private void flagsPictureBox_VisibleChanged(object sender, EventArgs e) {
			versionLabel.Visible = true;
			// The version label is added to Controls last, so it starts lowest in z-order. This
			// call lifts it above the flag box, which can overlap it.
			versionLabel.BringToFront();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The layout is built for a 540x300 client area. Both picture boxes start hidden at 20x20,
		/// and LoadBitmaps later resizes them to their bitmaps.
		/// </summary>
		private void InitializeComponent() {
			this.companyNameLabel = new System.Windows.Forms.Label();
			this.conectandoLabel = new System.Windows.Forms.Label();
			this.versionLabel = new System.Windows.Forms.Label();
			this.teldelixPictureBox = new System.Windows.Forms.PictureBox();
			this.flagsPictureBox = new System.Windows.Forms.PictureBox();
			this.newConvocatoriasLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.teldelixPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.flagsPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// companyNameLabel
			// 
			this.companyNameLabel.AutoSize = true;
			this.companyNameLabel.BackColor = System.Drawing.Color.Transparent;
			this.companyNameLabel.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.companyNameLabel.ForeColor = System.Drawing.Color.White;
			this.companyNameLabel.Location = new System.Drawing.Point(255, 278);
			this.companyNameLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.companyNameLabel.Name = "companyNameLabel";
			this.companyNameLabel.Size = new System.Drawing.Size(274, 13);
			this.companyNameLabel.TabIndex = 1;
			this.companyNameLabel.Text = "Junta Evaluadora - Sistema de Gestion";
			// 
			// conectandoLabel
			// 
			this.conectandoLabel.AutoSize = true;
			this.conectandoLabel.BackColor = System.Drawing.Color.Transparent;
			this.conectandoLabel.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.conectandoLabel.ForeColor = System.Drawing.Color.White;
			this.conectandoLabel.Location = new System.Drawing.Point(12, 278);
			this.conectandoLabel.Name = "conectandoLabel";
			this.conectandoLabel.Size = new System.Drawing.Size(68, 15);
			this.conectandoLabel.TabIndex = 0;
			this.conectandoLabel.Text = "Conectando";
			// 
			// versionLabel
			// 
			this.versionLabel.AutoSize = true;
			this.versionLabel.BackColor = System.Drawing.Color.Transparent;
			this.versionLabel.Font = new System.Drawing.Font("Open Sans", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.versionLabel.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.versionLabel.Location = new System.Drawing.Point(399, 160);
			this.versionLabel.Name = "versionLabel";
			this.versionLabel.Size = new System.Drawing.Size(77, 16);
			this.versionLabel.TabIndex = 2;
			this.versionLabel.Text = "Version: 810";
			this.versionLabel.Visible = false;
			// 
			// teldelixPictureBox
			// 
			this.teldelixPictureBox.BackColor = System.Drawing.Color.Transparent;
			this.teldelixPictureBox.ErrorImage = null;
			this.teldelixPictureBox.InitialImage = null;
			this.teldelixPictureBox.Location = new System.Drawing.Point(20, 20);
			this.teldelixPictureBox.Name = "teldelixPictureBox";
			this.teldelixPictureBox.Size = new System.Drawing.Size(20, 20);
			this.teldelixPictureBox.TabIndex = 3;
			this.teldelixPictureBox.TabStop = false;
			this.teldelixPictureBox.Visible = false;
			// 
			// flagsPictureBox
			// 
			this.flagsPictureBox.BackColor = System.Drawing.Color.Transparent;
			this.flagsPictureBox.ErrorImage = null;
			this.flagsPictureBox.InitialImage = null;
			this.flagsPictureBox.Location = new System.Drawing.Point(20, 92);
			this.flagsPictureBox.Name = "flagsPictureBox";
			this.flagsPictureBox.Size = new System.Drawing.Size(20, 20);
			this.flagsPictureBox.TabIndex = 4;
			this.flagsPictureBox.TabStop = false;
			this.flagsPictureBox.Visible = false;
			this.flagsPictureBox.VisibleChanged += new System.EventHandler(this.flagsPictureBox_VisibleChanged);
			// 
			// newConvocatoriasLabel
			// 
			this.newConvocatoriasLabel.AutoSize = true;
			this.newConvocatoriasLabel.BackColor = System.Drawing.Color.Transparent;
			this.newConvocatoriasLabel.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.newConvocatoriasLabel.ForeColor = System.Drawing.Color.White;
			this.newConvocatoriasLabel.Location = new System.Drawing.Point(361, 258);
			this.newConvocatoriasLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.newConvocatoriasLabel.Name = "newConvocatoriasLabel";
			this.newConvocatoriasLabel.Size = new System.Drawing.Size(168, 16);
			this.newConvocatoriasLabel.TabIndex = 5;
			this.newConvocatoriasLabel.Text = "Nuevas Convocatorias";
			// 
			// SplashView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImage = global::JALVIVIK.Presentation.Properties.Resources.SplashScreenFondo_Fondo;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.ClientSize = new System.Drawing.Size(540, 300);
			this.Controls.Add(this.newConvocatoriasLabel);
			this.Controls.Add(this.flagsPictureBox);
			this.Controls.Add(this.teldelixPictureBox);
			this.Controls.Add(this.companyNameLabel);
			this.Controls.Add(this.conectandoLabel);
			this.Controls.Add(this.versionLabel);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SplashView";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SplashView";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.SplashView_Load);
			this.Shown += new System.EventHandler(this.SplashView_Shown);
			((System.ComponentModel.ISupportInitialize)(this.teldelixPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.flagsPictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// This field is not assigned in this class, so it stays null and Dispose skips it.
		/// </summary>
		System.ComponentModel.IContainer components;
		System.Windows.Forms.Label companyNameLabel;
		System.Windows.Forms.Label conectandoLabel;
		System.Windows.Forms.Label versionLabel;
		System.Windows.Forms.PictureBox teldelixPictureBox;
		System.Windows.Forms.PictureBox flagsPictureBox;
		System.Windows.Forms.Label newConvocatoriasLabel;
	}
}
