// Stand-in for DotNetBar SuperGrid's cell editors (text, integer, check box, combo box, date, button).
using System;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.Editors;

namespace DevComponents.DotNetBar.SuperGrid
{
    /// <summary>An editor that a column opens over its cells.</summary>
    public interface IGridCellEditControl
    {
    }

    /// <summary>How the grid moves a value into an editor and back.</summary>
    internal interface ICellEditor
    {
        void LoadValue(object value);

        void StartWith(string text);

        object ReadValue();
    }

    /// <summary>Free-text editor.</summary>
    public class GridTextBoxXEditControl : TextBox, IGridCellEditControl, ICellEditor
    {
        public GridTextBoxXEditControl()
        {
            BorderStyle = BorderStyle.None;
        }

        void ICellEditor.LoadValue(object value)
        {
            Text = value == null || value is DBNull ? string.Empty : Convert.ToString(value);
            SelectAll();
        }

        void ICellEditor.StartWith(string text)
        {
            Text = CharacterCasing == CharacterCasing.Upper ? text.ToUpper() : CharacterCasing == CharacterCasing.Lower ? text.ToLower() : text;
            if (MaxLength > 0 && Text.Length > MaxLength)
                Text = Text.Substring(0, MaxLength);
            SelectionStart = Text.Length;
        }

        object ICellEditor.ReadValue() => Text;

        protected override bool IsInputKey(Keys keyData) => EditorKeys.IsEditorKey(keyData) || base.IsInputKey(keyData);
    }

    /// <summary>Whole-number editor: accepts digits and a leading minus; ValueChanged follows the typed number.</summary>
    public class GridIntegerInputEditControl : TextBox, IGridCellEditControl, ICellEditor
    {
        private int lastValue;
        private eHorizontalAlignment inputHorizontalAlignment;

        public GridIntegerInputEditControl()
        {
            BorderStyle = BorderStyle.None;
        }

        public event EventHandler ValueChanged;

        public int MinValue { get; set; } = int.MinValue;

        public int MaxValue { get; set; } = int.MaxValue;

        /// <summary>
        /// Only stored: this stub draws no spin buttons, unlike DotNetBar's integer input, which
        /// shows up and down buttons when this is true.
        /// </summary>
        public bool ShowUpDown { get; set; }

        public eHorizontalAlignment InputHorizontalAlignment
        {
            get { return inputHorizontalAlignment; }
            set
            {
                inputHorizontalAlignment = value;
                TextAlign = value == eHorizontalAlignment.Center ? HorizontalAlignment.Center : value == eHorizontalAlignment.Right ? HorizontalAlignment.Right : HorizontalAlignment.Left;
            }
        }

        /// <summary>The typed number; 0 while the text holds none.</summary>
        public int Value
        {
            get { return int.TryParse(Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out int v) ? v : 0; }
            set { Text = value.ToString(CultureInfo.CurrentCulture); }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!e.Handled && !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && !(e.KeyChar == '-' && SelectionStart == 0 && MinValue < 0))
                e.Handled = true;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            int value = Value;
            if (value != lastValue)
            {
                lastValue = value;
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        void ICellEditor.LoadValue(object value)
        {
            string text = value == null || value is DBNull ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
            lastValue = int.TryParse(text, NumberStyles.Integer, CultureInfo.CurrentCulture, out int v) ? v : 0;
            Text = text;
            SelectAll();
        }

        void ICellEditor.StartWith(string text)
        {
            Text = string.Empty;
            if (text.Length == 1 && (char.IsDigit(text[0]) || text[0] == '-'))
                Text = text;
            SelectionStart = Text.Length;
        }

        /// <summary>The number kept inside MinValue..MaxValue, or DBNull for empty text.</summary>
        object ICellEditor.ReadValue()
        {
            if (string.IsNullOrWhiteSpace(Text))
                return DBNull.Value;
            return Math.Min(Math.Max(Value, MinValue), MaxValue);
        }

        protected override bool IsInputKey(Keys keyData) => EditorKeys.IsEditorKey(keyData) || base.IsInputKey(keyData);
    }

    /// <summary>Check box cells: a click toggles the value, no editor opens.</summary>
    public class GridCheckBoxXEditControl : CheckBox, IGridCellEditControl
    {
    }

    /// <summary>Drop-down list editor.</summary>
    public class GridComboBoxExEditControl : ComboBox, IGridCellEditControl, ICellEditor
    {
        public bool AutoItemHeight { get; set; }

        void ICellEditor.LoadValue(object value)
        {
            string text = value == null || value is DBNull ? string.Empty : Convert.ToString(value);
            int index = FindStringExact(text);
            if (index >= 0)
                SelectedIndex = index;
            else if (DropDownStyle == ComboBoxStyle.DropDownList)
                SelectedIndex = -1;
            else
                Text = text;
        }

        void ICellEditor.StartWith(string text)
        {
            int index = FindString(text);
            if (index >= 0)
                SelectedIndex = index;
            else if (DropDownStyle != ComboBoxStyle.DropDownList)
                Text = text;
        }

        object ICellEditor.ReadValue() => SelectedItem != null ? Convert.ToString(SelectedItem) : Text;

        protected override bool IsInputKey(Keys keyData) => EditorKeys.IsEditorKey(keyData) || base.IsInputKey(keyData);
    }

    /// <summary>Date editor.</summary>
    public class GridDateTimeInputEditControl : DateTimePicker, IGridCellEditControl, ICellEditor
    {
        public GridDateTimeInputEditControl()
        {
            Format = DateTimePickerFormat.Short;
        }

        void ICellEditor.LoadValue(object value)
        {
            DateTime date;
            if (value is DateTime d)
                date = d;
            else if (!(value is string s && DateTime.TryParse(s, out date)))
                date = DateTime.Today;
            Value = date < MinDate ? MinDate : date > MaxDate ? MaxDate : date;
        }

        void ICellEditor.StartWith(string text)
        {
        }

        object ICellEditor.ReadValue() => Value.Date;

        protected override bool IsInputKey(Keys keyData) => EditorKeys.IsEditorKey(keyData) || base.IsInputKey(keyData);
    }

    /// <summary>Button cells: a click on the cell clicks this control with EditorCell set to that cell.</summary>
    public class GridButtonXEditControl : Button, IGridCellEditControl
    {
        public GridCell EditorCell { get; internal set; }

        internal void ClickFor(GridCell cell)
        {
            EditorCell = cell;
            OnClick(EventArgs.Empty);
        }
    }

    internal static class EditorKeys
    {
        /// <summary>Enter and Escape reach the editor's KeyDown, where the grid closes the editor.</summary>
        public static bool IsEditorKey(Keys keyData)
        {
            Keys key = keyData & Keys.KeyCode;
            return key == Keys.Enter || key == Keys.Escape;
        }
    }
}
