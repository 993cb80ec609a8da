/*
 * Binds assigned educational centres to the grid through a BindingSource and raises
 * SelectedChanged with the current centre on a cell double-click, letting the parent Popup see
 * window messages first.
 */
using JALVIVIK.Localization;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Packages.PopupControl;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Views
{
    public partial class PopupEducationalCenter : UserControl
    {
        private EventHandler<EducationalCenter> selectedChanged;
        public event EventHandler<EducationalCenter> SelectedChanged
        {
            add { selectedChanged += value; }
            remove { selectedChanged -= value; }
        }
        /// <summary>
        /// Write-only; columns come only from the designer because AutoGenerateColumns is turned
        /// off.
        /// </summary>
        public ICollection<EducationalCenter> EducacionalCenters { set { eduCenterSource.DataSource = value; eduCenterGrid.DataSource = eduCenterSource; } }
        public PopupEducationalCenter()
        {
            InitializeComponent();
            eduCenterGrid.AutoGenerateColumns = false;
            MinimumSize = Size;
            // With the designer size of 418x178, the control can be sized from 418x178 up to
            // 836x356.
            MaximumSize = new Size(Size.Width * 2, Size.Height * 2);
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        private void EduCenterGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header double-clicks also reach this handler and are ignored; with no current item,
            // subscribers receive null.
            if (e.RowIndex < 0)
                return;
            var eduCenter = eduCenterSource.Current as EducationalCenter;
            selectedChanged?.Invoke(this, eduCenter);
        }
        protected override void WndProc(ref Message m)
        {
            // A true result consumes the message and skips base handling.
            if ((Parent as Popup).ProcessResizing(ref m))
                return;
            base.WndProc(ref m);
        }
    }
}
