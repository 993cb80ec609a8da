/*
 * Shows files as a vertical stack of rows in a docked FlowLayoutPanel that scrolls and never
 * wraps. Add builds a ListControlItem and subscribes to its Clicked event. A click on a row, its
 * picture or its labels reaches OnItemClicked, which raises ItemClick with the row's position in
 * the panel. Clear empties the panel and disposes each row.
 */
using System.Drawing;
using System.Windows.Forms;

namespace JALVIVIK.Packages.ListControl
{
    /// <summary>
    /// A scrolling list of files, one row each with an image, the file name, its folder and a
    /// date; clicking a row raises ItemClick with the row and its index.
    /// </summary>
    public class ListControl : UserControl
    {
        public delegate void ItemClickEventHandler(object sender, int index);

        public event ItemClickEventHandler ItemClick;

        private readonly FlowLayoutPanel _panel;

        public ListControl()
        {
            _panel = new FlowLayoutPanel
            {
                Dock = DockStyle.Fill,
                FlowDirection = FlowDirection.TopDown,
                WrapContents = false,
                AutoScroll = true,
                BackColor = Color.Transparent
            };
            Controls.Add(_panel);
        }

        public void Add(string file, string path, string date, Image image)
        {
            var item = new ListControlItem(file, path, date, image)
            {
                Width = ClientSize.Width - SystemInformation.VerticalScrollBarWidth - 4
            };
            item.Clicked += OnItemClicked;
            _panel.Controls.Add(item);
        }

        public void Clear()
        {
            while (_panel.Controls.Count > 0)
            {
                Control item = _panel.Controls[0];
                // Each row leaves the panel before it is disposed, and the loop keeps taking index
                // 0 until the panel is empty.
                _panel.Controls.RemoveAt(0);
                item.Dispose();
            }
        }

        private void OnItemClicked(object sender, System.EventArgs e)
        {
            // The index is the row's current position in the panel, which follows the order in
            // which Add appended the rows.
            ItemClick?.Invoke(sender, _panel.Controls.GetChildIndex((Control)sender));
        }
    }

    /// <summary>
    /// One row of a ListControl: the file's name and folder, which together give its full path.
    /// </summary>
    public class ListControlItem : Panel
    {
        internal event System.EventHandler Clicked;

        public ListControlItem(string file, string path, string date, Image image)
        {
            File = file;
            Path = path;
            Height = 48;
            Cursor = Cursors.Hand;
            var picture = new PictureBox { Image = image, Location = new Point(4, 8), Size = new Size(32, 32), SizeMode = PictureBoxSizeMode.Zoom };
            var name = new Label { Text = file, Location = new Point(44, 4), AutoSize = true, Font = new Font(Font, FontStyle.Bold) };
            var folder = new Label { Text = path, Location = new Point(44, 24), AutoSize = true };
            var created = new Label { Text = date, Anchor = AnchorStyles.Top | AnchorStyles.Right, AutoSize = true };
            Controls.AddRange(new Control[] { picture, name, folder, created });
            // Width here is still the panel's default, because the caller's initializer sets Width
            // only after this constructor ends. The right anchor then moves the date label along
            // with the new width.
            created.Location = new Point(Width - 200, 4);
            foreach (Control control in Controls)
            {
                // Clicks on the picture or a label count as clicks on the row, so each one raises
                // Clicked with the row as sender.
                control.Click += (s, e) => OnClick(e);
            }
        }

        public string File { get; }

        public string Path { get; }

        protected override void OnClick(System.EventArgs e)
        {
            base.OnClick(e);
            Clicked?.Invoke(this, e);
        }
    }
}
