/*
 * Shows a grade report in a SuperGrid bound to a DataTable supplied through Data, with a
 * BoletinPresenter attached by SetController. After the first binding, each grid column is
 * configured from its DataTable column's extended properties. Columns are then grouped under
 * shared headers and given a three-column ascending sort, and that handler unhooks itself. As
 * cells are formatted, grades in four columns are colored against the minimums in
 * Parametros.NotasMinimas, picked by the index stored in the column's Tag. Ctrl+P opens a PDF
 * preview, Ctrl+C copies the selection, and a RefreshMateria event for the same CursoMateria
 * repaints the grid.
 */
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using JALVIVIK.Infrastructure;
using JALVIVIK.Infrastructure.EAggregator;
using static JALVIVIK.Models.AppData;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Events;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views.ViewContracts;
using Powersoft.Controls.Toolkit;

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Views
{
	internal class BoletinControl : UserControl, IBoletinControl, ISubscriber<RefreshMateria>
	{
		private BoletinPresenter controller;
		private CursoMateria cursoMateria;
		private IMessageService messageService;
		/// <summary>
		/// Kept so the binding-complete handler can read each column's caption, type and extended
		/// properties once the grid has bound.
		/// </summary>
		private DataTable dataTable;
		
		private System.ComponentModel.IContainer components = null;
		private SuperGridControl superGridControl;
		
		/// <summary>
		/// Created once and shared by every cell or header they are assigned to, so formatting
		/// allocates no fonts; disposed with the control.
		/// </summary>
		readonly Font fontNormal = new Font( ac.gd( -1759797809 ), 7.25f, FontStyle.Regular, GraphicsUnit.Point, 0 );
		readonly Font fontNormalBold = new Font( ac.gd( -1759797809 ), 7.25f, FontStyle.Bold, GraphicsUnit.Point, 0 );
		readonly Font fontCellArea = new Font( ac.gd( -1759797809 ), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0 );
		readonly Font fontMinimo = new Font( ac.gd( -1759797809 ), 8.25f, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, 0 );
		readonly Font fontNormalUnderline = new Font( ac.gd( -1759797809 ), 8.25f, FontStyle.Underline, GraphicsUnit.Point, 0 );
		
		public BoletinControl()
		{
			InitializeComponent();
		}
		
		public CursoMateria CursoMateria
		{
			get => cursoMateria;
			set => cursoMateria = value;
		}
		
		public IMessageService MessageService
		{
			get => messageService;
			set => messageService = value;
		}
		
		/// <summary>
		/// Assigning rebinds the grid and raises DataBindingComplete, but columns are configured
		/// only on the first binding because that handler unsubscribes itself.
		/// </summary>
		public DataTable Data
		{
			set
			{
				dataTable = value;
				superGridControl.PrimaryGrid.DataSource = dataTable;
			}
		}
		
		public void SetController( BoletinPresenter c )
		{
			controller = c;
		}
		
		public void MessageError( string message, string title )
		{
			PowersoftMessageBox.Show( this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1 );
		}
		
		public DialogResult MessageQuestion( string message, string title )
		{
			return PowersoftMessageBox.Show( this, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question );
		}
		
		/// <summary>
		/// Each of the three columns is marked ascending, then all are registered together as one
		/// multi-column sort in the array's order.
		/// </summary>
		public void AddSort()
		{
			var cols = new[] { superGridControl.PrimaryGrid.Columns[ ac.gd( -1759800836 ) ], superGridControl.PrimaryGrid.Columns[ ac.gd( -1759800862 ) ], superGridControl.PrimaryGrid.Columns[ ac.gd( -1759801072 ) ] };
			
			superGridControl.PrimaryGrid.Columns[ ac.gd( -1759800836 ) ].SortDirection = SortDirection.Ascending;
			superGridControl.PrimaryGrid.Columns[ ac.gd( -1759800862 ) ].SortDirection = SortDirection.Ascending;
			superGridControl.PrimaryGrid.Columns[ ac.gd( -1759801072 ) ].SortDirection = SortDirection.Ascending;
			
			superGridControl.PrimaryGrid.AddSort( cols, SortDirection.Ascending );
		}
		
		/// <summary>
		/// Only cells in four specific columns whose value parses as an integer are restyled; other
		/// cells keep their style. The column's Tag, set during binding, selects the entry in
		/// Parametros.NotasMinimas.
		/// </summary>
		void SetSortColumn( Object sender, GridGetCellFormattedValueEventArgs e )
		{
			if ( e.GridCell.ColumnIndex == superGridControl.PrimaryGrid.Columns[ ac.gd( -1759790262 ) ].ColumnIndex || e.GridCell.ColumnIndex == superGridControl.PrimaryGrid.Columns[ ac.gd( -1759790348 ) ].ColumnIndex || e.GridCell.ColumnIndex == superGridControl.PrimaryGrid.Columns[ ac.gd( -1759790344 ) ].ColumnIndex || e.GridCell.ColumnIndex == superGridControl.PrimaryGrid.Columns[ ac.gd( -1759796882 ) ].ColumnIndex )
				if ( int.TryParse( e.GridCell.Value.ToString(), out var i ) )
				{
					var index = ( int ) superGridControl.PrimaryGrid.Columns[ e.GridCell.ColumnIndex ].Tag;
					
					// With an enabled minimum of 40: 35 is blue and underlined, 45 falls through
					// and is red, and 0 or 60 is black. With that minimum disabled, 35 is red
					// instead.
					if ( Parametros.NotasMinimas[ index ].Enabled && i > 0 && i <= Parametros.NotasMinimas[ index ].Score )
					{
						e.GridCell.CellStyles.Default.TextColor = Color.Blue;
						e.GridCell.CellStyles.Default.Font = fontNormalUnderline;
					}
					else
						if ( i > 0 && i < 51 )
						{
							e.GridCell.CellStyles.Default.TextColor = Color.Red;
							e.GridCell.CellStyles.Default.Font = fontNormal;
						}
						else
						{
							e.GridCell.CellStyles.Default.TextColor = Color.Black;
							e.GridCell.CellStyles.Default.Font = fontNormal;
						}
				}
		}
		
		/// <summary>
		/// Turns DataTable metadata into grid column settings. Absent properties fall back to not
		/// auto-scanned, horizontal header, visible, width 30, editable and Tag 0.
		/// </summary>
		void SetSortColumn( Object sender, GridDataBindingCompleteEventArgs e )
		{
			foreach ( DataColumn column in dataTable.Columns )
			{
				var gridColumn = superGridControl.PrimaryGrid.Columns[ column.ColumnName ];
				
				// el campo TAG de la grillas lo usamos para el indice en Parametros.NotasMinimas[]
				if ( gridColumn.Tag == null )
				{
					gridColumn.FilterAutoScan = column.ExtendedProperties[ ac.gd( -1759797792 ) ] != null && bool.Parse( column.ExtendedProperties[ ac.gd( -1759797792 ) ].ToString() );
					gridColumn.DirectionVertical = column.ExtendedProperties[ ac.gd( -1759797993 ) ] != null && bool.Parse( column.ExtendedProperties[ ac.gd( -1759797993 ) ].ToString() );
					gridColumn.Visible = column.ExtendedProperties[ ac.gd( -1759798009 ) ] == null || bool.Parse( column.ExtendedProperties[ ac.gd( -1759798009 ) ].ToString() );
					gridColumn.HeaderText = column.Caption;
					gridColumn.Width = column.ExtendedProperties[ ac.gd( -1759797963 ) ] == null ? 30 : int.Parse( column.ExtendedProperties[ ac.gd( -1759797963 ) ].ToString() );
					gridColumn.DataType = column.DataType;
					gridColumn.ReadOnly = column.ExtendedProperties[ ac.gd( -1759797959 ) ] != null && bool.Parse( column.ExtendedProperties[ ac.gd( -1759797959 ) ].ToString() );
					
					if ( column.ExtendedProperties.Contains( ac.gd( -1759799446 ) ) )
						gridColumn.Tag = int.Parse( column.ExtendedProperties[ ac.gd( -1759799446 ) ].ToString() );
					else
						gridColumn.Tag = 0;
					
					// Only the value compared second gives centered cells; every other value gives
					// left alignment.
					var alignment = column.ExtendedProperties[ ac.gd( -1759797970 ) ].ToString();
					
					if ( alignment == ac.gd( -1759797921 ) )
						gridColumn.CellStyles.Default.Alignment = Alignment.MiddleLeft;
					else
						if ( alignment == ac.gd( -1759797952 ) )
							gridColumn.CellStyles.Default.Alignment = Alignment.MiddleCenter;
						else
							gridColumn.CellStyles.Default.Alignment = Alignment.MiddleLeft;
					
					// Columns without auto-scan filtering also lose sorting and their filter cell.
					if ( !gridColumn.FilterAutoScan )
					{
						gridColumn.ColumnSortMode = ColumnSortMode.None;
						gridColumn.EnableFiltering = Tbool.False;
					}
					
					if ( column.ExtendedProperties[ ac.gd( -1759797893 ) ] != null && bool.Parse( column.ExtendedProperties[ ac.gd( -1759797893 ) ].ToString() ) )
						gridColumn.CellStyles.Default.Font = fontNormalBold;
				}
				
				// A column joins a group header only when it names a group and lacks the second
				// property.
				if ( column.ExtendedProperties[ ac.gd( -1759797908 ) ] != null && column.ExtendedProperties[ ac.gd( -1759800781 ) ] == null )
				{
					var group = superGridControl.PrimaryGrid.ColumnHeader.GroupHeaders[ column.ExtendedProperties[ ac.gd( -1759797908 ) ].ToString() ];
					
					if ( group == null )
					{
						// A new group's end starts one before its start, so the increment below
						// makes it span exactly this column. Each later column of the same group
						// widens the end by one whatever its ordinal; three columns at ordinals 5,
						// 6 and 7 give Start 5 and End 7.
						group = new ColumnGroupHeader()
						{
							HeaderText = column.ExtendedProperties[ ac.gd( -1759797908 ) ].ToString(),
							Name = column.ExtendedProperties[ ac.gd( -1759797908 ) ].ToString(),
							StartDisplayIndex = column.Ordinal,
							EndDisplayIndex = column.Ordinal - 1,
							RowHeight = 26,
							ToolTip = column.ExtendedProperties[ ac.gd( -1759797908 ) ].ToString()
						};
						
						group.HeaderStyles.Default.Font = fontNormalBold;
						group.HeaderStyles.Default.AllowWrap = Tbool.NotSet;
						
						superGridControl.PrimaryGrid.ColumnHeader.GroupHeaders.Add( group );
					}
					
					group.EndDisplayIndex += 1;
				}
			}
			
			AddSort();
			
			// Once unhooked, later data assignments keep the existing column setup, groups and
			// sort.
			superGridControl.DataBindingComplete -= SetSortColumn;
		}
		
		/// <summary>
		/// The controller must be attached through SetController before Ctrl+P is pressed.
		/// </summary>
		void preview_KeyDown( Object sender, KeyEventArgs e )
		{
			if ( e.Control && e.KeyCode == Keys.P )
			{
				var path = controller.GeneratePdf();
				
				// A null or empty path means no PDF was produced, so no preview opens.
				if ( !string.IsNullOrEmpty( path ) )
				{
					var p = new PreviewPresenter( new PreviewView() );
					p.OpenPdf( path );
				}
			}
			
			if ( e.Control )
				if ( Keys.C.Equals( e.KeyCode ) )
					superGridControl.Copy();
		}
		
		/// <summary>
		/// Only the control showing the same course reacts, so CursoMateria must be set before
		/// events arrive; the empty Begin/End update pair makes the grid reread its data source.
		/// </summary>
		public void OnEventHandler( RefreshMateria e )
		{
			if ( CursoMateria.Equals( e.CursoMateria ) )
			{
				superGridControl.PrimaryGrid.BeginDataUpdate();
				superGridControl.PrimaryGrid.EndDataUpdate();
			}
		}
		
		/// <summary>
		/// Fonts are released only on an explicit dispose, after the designer components and the
		/// base control.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
				components.Dispose();
			
			base.Dispose( disposing );
			
			if ( disposing )
			{
				fontNormal.Dispose();
				fontNormalBold.Dispose();
				fontCellArea.Dispose();
				fontMinimo.Dispose();
				fontNormalUnderline.Dispose();
			}
		}
		
		/// <summary>
		/// Besides layout, this wires the three grid events; binding setup must be subscribed here
		/// because its handler removes itself after the first run.
		/// </summary>
		void InitializeComponent()
		{
			superGridControl = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
			SuspendLayout();
			
			// 
			// superGridControl
			// 
			superGridControl.Dock = DockStyle.Fill;
			superGridControl.EnableFastScrolling = false;
			superGridControl.FilterExprColors.SysFunction = Color.DarkRed;
			superGridControl.Location = new Point( 0, 0 );
			superGridControl.Name = ac.gd( -1759797090 );
			superGridControl.PrimaryGrid.ActiveRowIndicatorStyle = ActiveRowIndicatorStyle.None;
			superGridControl.PrimaryGrid.ColumnHeader.RowHeight = 35;
			superGridControl.PrimaryGrid.ColumnHeaderClickBehavior = ColumnHeaderClickBehavior.None;
			superGridControl.PrimaryGrid.Filter.Visible = true;
			superGridControl.PrimaryGrid.FilterMatchType = FilterMatchType.Wildcards;
			superGridControl.PrimaryGrid.FrozenColumnCount = 1;
			superGridControl.PrimaryGrid.NoRowsText = ac.gd( -1759795165 );
			superGridControl.PrimaryGrid.RowFocusMode = RowFocusMode.ShowFocus;
			superGridControl.PrimaryGrid.RowHeaderIndexOffset = 1;
			superGridControl.PrimaryGrid.RowHighlightType = RowHighlightType.None;
			superGridControl.PrimaryGrid.RowWhitespaceClickBehavior = RowWhitespaceClickBehavior.ExtendSelection;
			superGridControl.PrimaryGrid.ShowRowGridIndex = true;
			superGridControl.PrimaryGrid.UseAlternateRowStyle = true;
			superGridControl.ShowCustomFilterHelp = false;
			superGridControl.Size = new Size( 850, 456 );
			superGridControl.TabIndex = 1;
			superGridControl.Text = ac.gd( -1759797105 );
			
			superGridControl.DataBindingComplete += SetSortColumn;
			superGridControl.GetCellFormattedValue += SetSortColumn;
			superGridControl.KeyDown += preview_KeyDown;
			
			// 
			// BoletinControl
			// 
			AutoScaleDimensions = new SizeF( 6F, 13F );
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add( superGridControl );
			Name = ac.gd( -1759797058 );
			Size = new Size( 850, 456 );
			ResumeLayout( false );
		}
	}
}
