/*
 * Lets the user choose which columns are shown by toggling the Visible flag on the Column objects
 * passed in through Columns. Setting Columns binds them to the checked list and records each
 * starting flag. Each check change writes straight to the matching Column. Accept hands off to the
 * presenter's SaveData, while Cancel restores the recorded flags and closes. SetController must
 * run before Accept is pressed, and Columns is set before OpenView, because OpenView blocks until
 * the dialog closes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using JALVIVIK.Presentation.Models;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views.ViewContracts;
using Powersoft.Controls.Toolkit;

namespace JALVIVIK.Presentation.Views
{
    /// <summary>
    ///     Descripción breve de ChooseColumnsView.
    /// </summary>
    internal class ChooseColumnsView : PowersoftForm,
                                       IChooseColumns
    {
        /// <summary>
        /// Assigned only by SetController; it stays null until then, and the Accept handler
        /// dereferences it.
        /// </summary>
        private ChooseColumnsPresenter _presenter;
        /// <summary>
        /// Wraps _columnList instead of copying it, so _columns[i] and _columnList[i] are the same
        /// Column object and edits through either are shared.
        /// </summary>
        private BindingList<Column> _columns;
        private IList<Column> _columnList;
        /// <summary>
        /// Holds the Visible flags as they were when Columns was last set, indexed like
        /// _columnList; it is null until then.
        /// </summary>
        private bool[] _originalVisible;

        /// <summary>
        ///     Constructor predeterminado.
        /// </summary>
        public ChooseColumnsView()
        {
            InitializeComponent();
        }

        /// <summary>
        ///     Expose items in BindingList thru the checked list
        /// </summary>
        public IList<Column> Columns
        {
            get { return _columnList; }
            set
            {
                // A null value throws on the Count read below; an empty list binds an empty box
                // and records nothing.
                _columnList = value;
                _originalVisible = new bool[_columnList.Count];
                _columns = new BindingList<Column>(_columnList);
                ChkListCols.ListBox.DataSource = _columns;
                ChkListCols.ListBox.DisplayMember = "Name";
                ChkListCols.ListBox.ValueMember = "Name";
                // The check state has to be set after DataSource, because the items only exist
                // once binding is done; item i lines up with _columnList[i] since both come from the same
                // list.
                for (var i = 0; i < _columnList.Count; i++)
                {
                    _originalVisible[i] = _columnList[i].Visible;
                    // SetItemChecked raises ItemCheck when the state changes, so
                    // ChkListBoxItemCheck runs here and writes the same value back to Visible; the
                    // original was captured on the line above first.
                    ChkListCols.SetItemChecked(i, _columnList[i].Visible);
                }
            }
        }

        #region IChooseColumns Members
        public void SetController(ChooseColumnsPresenter controller)
        {
            _presenter = controller;
        }

        public void OpenView()
        {
            // ShowDialog blocks the caller until the form closes.
            ShowDialog();
        }

        public void CloseView()
        {
            Close();
        }

        #endregion
        #region Eventos

        private void BtnAceptarClick(object sender, System.EventArgs e)
        {
            // This handler does not close the form itself.
            this._presenter.SaveData();
        }

        private void BtnCancelarClick(object sender, System.EventArgs e)
        {
            // Cancel restores the Visible flags the shared Column objects had when the list was
            // set, then closes the dialog.
            if (_originalVisible != null)
            {
                // The length of _originalVisible matches the _columnList assigned in the same
                // setter call, so both arrays index alike.
                for (var i = 0; i < _originalVisible.Length; i++)
                {
                    _columnList[i].Visible = _originalVisible[i];
                }
            }
            Close();
        }

        private void ChkListBoxItemCheck(object sender,
                                         ItemCheckEventArgs e)
        {
            // ItemCheck fires before the box changes, so NewValue is the pending state; for
            // example, unticking item 2 sets _columns[2].Visible to false at once. Indeterminate
            // matches neither case and leaves Visible as it was.
            switch (e.NewValue)
            {
                case CheckState.Unchecked:
                    _columns[e.Index].Visible = false;
                    break;

                case CheckState.Checked:
                    _columns[e.Index].Visible = true;
                    break;
            }
        }

        #endregion

        /// <summary>
        ///     Limpiar los recursos que se estén utilizando.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing
                && _components != null)
            {
                _components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        private PowersoftCheckedListBox ChkListCols;
        private Label LblMsg;
        private Label LblMsgTitle;
        private PowersoftButton BtnAceptar;
        private PowersoftButton BtnCancelar;
        /// <summary>
        ///     Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer _components;

        /// <summary>
        ///     Método necesario para admitir el Diseñador. No se puede modificar
        ///     el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            ChkListCols = new PowersoftCheckedListBox();
            LblMsg = new Label();
            LblMsgTitle = new Label();
            BtnCancelar = new PowersoftButton();
            BtnAceptar = new PowersoftButton();
            SuspendLayout();
            // 
            // ChkListCols
            // 
            ChkListCols.CheckOnClick = true;
            ChkListCols.Location = new System.Drawing.Point(12, 72);
            ChkListCols.Name = "ChkListCols";
            ChkListCols.Size = new System.Drawing.Size(233, 263);
            ChkListCols.TabIndex = 0;
            ChkListCols.ItemCheck += new ItemCheckEventHandler(ChkListBoxItemCheck);
            // 
            // LblMsg
            // 
            LblMsg.Location = new System.Drawing.Point(13, 13);
            LblMsg.Name = "LblMsg";
            LblMsg.Size = new System.Drawing.Size(309, 34);
            LblMsg.TabIndex = 1;
            LblMsg.Text = "Choose columns to show, then press Accept button";
            // 
            // LblMsgTitle
            // 
            LblMsgTitle.AutoSize = true;
            LblMsgTitle.Location = new System.Drawing.Point(13, 49);
            LblMsgTitle.Name = "LblMsgTitle";
            LblMsgTitle.Size = new System.Drawing.Size(56, 13);
            LblMsgTitle.TabIndex = 2;
            LblMsgTitle.Text = "Columns:";
            // 
            // BtnCancelar
            // 
            BtnCancelar.Location = new System.Drawing.Point(242, 354);
            BtnCancelar.Name = "btnCancelar";
            BtnCancelar.Size = new System.Drawing.Size(80, 25);
            BtnCancelar.TabIndex = 3;
            BtnCancelar.Values.Text = "Cancel";
            BtnCancelar.Click += new System.EventHandler(BtnCancelarClick);
            // 
            // BtnAceptar
            // 
            BtnAceptar.Location = new System.Drawing.Point(156, 354);
            BtnAceptar.Name = "BtnAceptar";
            BtnAceptar.Size = new System.Drawing.Size(80, 25);
            BtnAceptar.TabIndex = 4;
            BtnAceptar.Values.Text = "Accept";
            BtnAceptar.Click += new System.EventHandler(BtnAceptarClick);
            // 
            // ChooseColumnsView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(334, 391);
            Controls.Add(BtnAceptar);
            Controls.Add(BtnCancelar);
            Controls.Add(LblMsgTitle);
            Controls.Add(LblMsg);
            Controls.Add(ChkListCols);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "ChooseColumnsView";
            Text = "Columns Chooser";
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
