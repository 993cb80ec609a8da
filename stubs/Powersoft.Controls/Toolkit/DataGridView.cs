// Stand-in for the Powersoft.Controls.Toolkit grid, its text column and editor, and its date-picker column.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

namespace Powersoft.Controls.Toolkit
{
    public class PowersoftDataGridView : DataGridView
    {
        private bool _hideOuterBorders;

        public PowersoftDataGridView()
        {
            // Of the grid styles, only StyleBackground has an effect in this stub, through the
            // back colour; Style, StyleColumn, StyleDataCells and StyleRow are only stored.
            GridStyles = new DataGridViewStyles();
            GridStyles.Changed += (s, e) => BackgroundColor = Look.BackColorOf(GridStyles.StyleBackground);
        }

        public DataGridViewStyles GridStyles { get; }

        public bool HideOuterBorders
        {
            get => _hideOuterBorders;
            set
            {
                _hideOuterBorders = value;
                BorderStyle = value ? BorderStyle.None : BorderStyle.FixedSingle;
            }
        }
    }

    public class PowersoftDataGridViewTextBoxEditingControl : DataGridViewTextBoxEditingControl { }

    public class PowersoftDataGridViewTextBoxCell : DataGridViewTextBoxCell
    {
        // Mono's text-box cell keeps an editor of its own in this private field and shows that one instead of
        // the grid's; giving it the grid's editor keeps the editor of EditType in use. The field is absent on .NET.
        private static readonly FieldInfo MonoEditor =
            typeof(DataGridViewTextBoxCell).GetField("editingControl", BindingFlags.Instance | BindingFlags.NonPublic);

        public override Type EditType => typeof(PowersoftDataGridViewTextBoxEditingControl);

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            if (MonoEditor != null && DataGridView?.EditingControl is PowersoftDataGridViewTextBoxEditingControl editor
                && MonoEditor.FieldType.IsInstanceOfType(editor))
                MonoEditor.SetValue(this, editor);
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
        }
    }

    public class PowersoftDataGridViewTextBoxColumn : DataGridViewTextBoxColumn
    {
        public PowersoftDataGridViewTextBoxColumn() => CellTemplate = new PowersoftDataGridViewTextBoxCell();
    }

    /// <summary>A column whose cells are edited with a date picker.</summary>
    public class PowersoftDataGridViewDateTimePickerColumn : DataGridViewColumn
    {
        private DateTimePickerFormat _format = DateTimePickerFormat.Short;
        private string _customFormat;

        public PowersoftDataGridViewDateTimePickerColumn() : base(new PowersoftDataGridViewDateTimePickerCell())
        {
            ApplyFormat();
        }

        /// <summary>
        /// Checked is only stored and copied by Clone; the picker shows no check box for it in this
        /// stub.
        /// </summary>
        public bool Checked { get; set; }

        public DateTime MinDate { get; set; } = DateTimePicker.MinimumDateTime;

        public DateTime MaxDate { get; set; } = DateTimePicker.MaximumDateTime;

        public DateTimePickerFormat Format { get => _format; set { _format = value; ApplyFormat(); } }

        public string CustomFormat { get => _customFormat; set { _customFormat = value; ApplyFormat(); } }

        /// <summary>The cells show their date in the picker's format.</summary>
        private void ApplyFormat()
        {
            DefaultCellStyle.Format = _format == DateTimePickerFormat.Custom ? _customFormat
                : _format == DateTimePickerFormat.Long ? "D"
                : _format == DateTimePickerFormat.Time ? "T" : "d";
        }

        public override object Clone()
        {
            var clone = (PowersoftDataGridViewDateTimePickerColumn)base.Clone();
            clone.Checked = Checked;
            clone.MinDate = MinDate;
            clone.MaxDate = MaxDate;
            clone.Format = Format;
            clone.CustomFormat = CustomFormat;
            return clone;
        }
    }

    /// <summary>Shows its date as text and is edited with a date picker.</summary>
    public class PowersoftDataGridViewDateTimePickerCell : DataGridViewCell
    {
        public override Type EditType => typeof(PowersoftDataGridViewDateTimePickerEditingControl);

        public override Type FormattedValueType => typeof(string);

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            var picker = (PowersoftDataGridViewDateTimePickerEditingControl)DataGridView.EditingControl;
            if (OwningColumn is PowersoftDataGridViewDateTimePickerColumn column)
            {
                picker.Format = column.Format;
                picker.CustomFormat = column.CustomFormat;
                picker.MinDate = column.MinDate;
                picker.MaxDate = column.MaxDate;
            }
            var value = GetValue(rowIndex);
            var date = value is DateTime d ? d : DateTime.Today;
            if (date < picker.MinDate)
                date = picker.MinDate;
            if (date > picker.MaxDate)
                date = picker.MaxDate;
            picker.EditingControlDataGridView = DataGridView;
            picker.EditingControlRowIndex = rowIndex;
            picker.Value = date;
            picker.ApplyCellStyleToEditingControl(dataGridViewCellStyle);
            picker.EditingControlValueChanged = false;
        }

        /// <summary>Reads the text back with the column's own date format.</summary>
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            if (formattedValue is string text && !string.IsNullOrEmpty(cellStyle.Format)
                && DateTime.TryParseExact(text, cellStyle.Format, cellStyle.FormatProvider ?? CultureInfo.CurrentCulture, DateTimeStyles.None, out var date))
                return ValueType == typeof(string) ? (object)text : date;
            return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState,
            object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            bool selected = (cellState & DataGridViewElementStates.Selected) != 0;
            if ((paintParts & DataGridViewPaintParts.Background) != 0)
                using (var back = new SolidBrush(selected ? cellStyle.SelectionBackColor : cellStyle.BackColor))
                    graphics.FillRectangle(back, cellBounds);
            if ((paintParts & DataGridViewPaintParts.Border) != 0)
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            if ((paintParts & DataGridViewPaintParts.ContentForeground) != 0 && formattedValue is string text)
                TextRenderer.DrawText(graphics, text, cellStyle.Font, cellBounds, selected ? cellStyle.SelectionForeColor : cellStyle.ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
    }

    public class PowersoftDataGridViewDateTimePickerEditingControl : DateTimePicker, IDataGridViewEditingControl
    {
        public DataGridView EditingControlDataGridView { get; set; }

        public int EditingControlRowIndex { get; set; }

        public bool EditingControlValueChanged { get; set; }

        public object EditingControlFormattedValue
        {
            get => Value.ToString(CellFormat);
            set
            {
                if (value is string text && DateTime.TryParseExact(text, CellFormat, CultureInfo.CurrentCulture, DateTimeStyles.None, out var date))
                    Value = date;
            }
        }

        private string CellFormat
        {
            get
            {
                var format = EditingControlDataGridView?.CurrentCell?.InheritedStyle.Format;
                return string.IsNullOrEmpty(format) ? "d" : format;
            }
        }

        public Cursor EditingPanelCursor => Cursor;

        public bool RepositionEditingControlOnValueChange => false;

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context) => EditingControlFormattedValue;

        /// <summary>
        /// Only the cell style's font is applied to the picker; the style's colours are not.
        /// </summary>
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                case Keys.Home:
                case Keys.End:
                case Keys.PageUp:
                case Keys.PageDown:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        /// <summary>
        /// Does nothing, so selectAll is ignored.
        /// </summary>
        public void PrepareEditingControlForEdit(bool selectAll) { }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            EditingControlValueChanged = true;
            EditingControlDataGridView?.NotifyCurrentCellDirty(true);
            base.OnValueChanged(eventargs);
        }
    }
}
