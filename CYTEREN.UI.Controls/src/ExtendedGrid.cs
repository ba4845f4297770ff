/*
 * Lays out a Rows×Columns mesh of equal star-sized cells and hosts placed items as containers
 * spanning several cells. Items arrive either from the GridFrames list, which is attached whenever
 * that property changes, or from a drag-and-drop drop. Placed containers can then be moved or
 * resized with the left mouse button. During an external drag, the cells under the target are
 * painted with ShadowBrush. A left press on an adjustable container records an
 * ExtendedGridDragInfo and a HitType, mouse moves turn these into new row, column and span values,
 * and mouse up or leave ends the adjustment. Each placement change is checked against the grid's
 * far edges and against cells already covered by other containers, and a placeholder overlay shows
 * while no container is active.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using NLog;
using CYTEREN.UI.Helper.DragDrop;
using SolvaRia.Utils.Utils;

namespace CYTEREN.UI.Controls
{
	public class ExtendedGrid : Grid
	{
		/// <summary>
		/// Used only to record an exception thrown while building the placeholder overlay.
		/// </summary>
		private readonly Logger _logger = NLogConfigurator.GetLogger4CurrentClass();
		/// <summary>
		/// Cells currently painted with ShadowBrush during a drag-over; RemoveDragShadow sets each
		/// back to transparent and empties this list.
		/// </summary>
		private readonly List<ExtendedGridCell> _shadowedCells = new();
		/// <summary>
		/// Containers placed on this grid, kept in step with Children by the attach and detach
		/// methods; hover and press hit tests, visual locking and placeholder visibility read this
		/// list.
		/// </summary>
		private readonly List<ExtendedGridContainer> _activeGridContainer = new();
		/// <summary>
		/// Set by a qualifying left press on a container and cleared by CompleteDragDrop; holds the
		/// dragged container and the working row, column and spans used while moving or resizing
		/// it.
		/// </summary>
		private ExtendedGridDragInfo? _extendedGridDragInfo;
		/// <summary>
		/// Part of a container the pointer is over, or None over empty cells; hover and press set
		/// it, and during a drag it selects a move or which edges resize.
		/// </summary>
		private HitType _mouseHitType;
		/// <summary>
		/// Switches OnMouseMove from hover feedback to adjusting the dragged container.
		/// </summary>
		private bool _dragInProgress;
		/// <summary>
		/// Overlay built from Placeholder; stays null until that property is set or when building
		/// the overlay threw, and the show/hide helpers then do nothing.
		/// </summary>
		private Grid? _placeholder;

		public ExtendedGrid()
		{
			// Without AllowDrop the grid receives no drag-and-drop events, so OnDragEnter,
			// OnDragOver and OnDrop would never run.
			AllowDrop = true;
			// SetCurrentValue fires GridFramesChangedCallback: the old default list is detached,
			// the new empty list attaches nothing, and the placeholder toggle does nothing because
			// the overlay does not exist yet.
			SetCurrentValue(GridFramesProperty, new List<IExtendedGridFrame>());
		}

		/// <summary>
		/// Number of mesh rows, 24 by default; CreateRows and CreateCells read it once during
		/// initialization, while the bound checks and the placeholder span read its current value.
		/// </summary>
		public static readonly DependencyProperty RowsProperty = DependencyProperty.Register
			(
				nameof(Rows),
				typeof(int),
				typeof(ExtendedGrid),
				new FrameworkPropertyMetadata(24)
			);
		public int Rows
		{
			get => (int)GetValue(RowsProperty);
			set => SetValue(RowsProperty, value);
		}

		public static readonly DependencyProperty ColumnsProperty = DependencyProperty.Register
			(
				nameof(Columns),
				typeof(int),
				typeof(ExtendedGrid),
				new FrameworkPropertyMetadata(24)
			);
		public int Columns
		{
			get => (int)GetValue(ColumnsProperty);
			set => SetValue(ColumnsProperty, value);
		}

		/// <summary>
		/// Background given to each cell of a valid drag-over target rectangle.
		/// </summary>
		public static readonly DependencyProperty ShadowBrushProperty = DependencyProperty.Register
			(
				nameof(ShadowBrush),
				typeof(Brush),
				typeof(ExtendedGrid),
				new FrameworkPropertyMetadata(Brushes.Orange)
			);
		public Brush ShadowBrush
		{
			get => (Brush)GetValue(ShadowBrushProperty);
			set => SetValue(ShadowBrushProperty, value);
		}

		public static readonly DependencyProperty GridCellStrokeProperty = DependencyProperty.Register
			(
				nameof(GridCellStroke),
				typeof(Brush),
				typeof(ExtendedGrid),
				new FrameworkPropertyMetadata(Brushes.DimGray)
			);
		public Brush GridCellStroke
		{
			get => (Brush)GetValue(GridCellStrokeProperty);
			set => SetValue(GridCellStrokeProperty, value);
		}

		/// <summary>
		/// Source of the placeholder SVG; each change runs CreatePlaceholder, which builds and adds
		/// a new overlay.
		/// </summary>
		public static readonly DependencyProperty PlaceholderProperty = DependencyProperty.Register
			(
				nameof(Placeholder),
				typeof(Uri),
				typeof(ExtendedGrid),
				new PropertyMetadata(null, PlaceholderChangedCallback)
			);
		public Uri Placeholder
		{
			get => (Uri)GetValue(PlaceholderProperty);
			set => SetValue(PlaceholderProperty, value);
		}

		private static void PlaceholderChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			ExtendedGrid extendedGrid = (ExtendedGrid)obj;
			extendedGrid.CreatePlaceholder();
		}

		/// <summary>
		/// Builds a centered overlay that ignores hit tests, so clicks and drops reach the cells
		/// below it. The overlay holds a 192×192 SVG and a localized header pushed 150 units down
		/// so that the header sits beneath the image. If adding either child throws, the exception
		/// is logged, _placeholder is reset to null and nothing is added to Children.
		/// </summary>
		private void CreatePlaceholder()
		{
			// Starts hidden when containers are already active, matching what TogglePlaceholder
			// would set.
			_placeholder = new Grid
			{
				Visibility = _activeGridContainer.Any() ? Visibility.Hidden : Visibility.Visible,
				HorizontalAlignment = HorizontalAlignment.Center,
				VerticalAlignment = VerticalAlignment.Center,
				IsHitTestVisible = false,
			};

			try
			{
				_placeholder.Children.Add(new SVGImage.SVG.SVGImage
				{
					UriSource = Placeholder,
					Height = 192,
					Width = 192,
					HorizontalAlignment = HorizontalAlignment.Center,
					VerticalAlignment = VerticalAlignment.Center,
					IsHitTestVisible = false,
				});
				_placeholder.Children.Add(new TextBlock
				{
					Text = Localization.LocalizationResource.WorkspaceSetupPlaceholderHeader,
					FontSize = 27,
					FontFamily = new FontFamily("Kalam"),
					FontWeight = FontWeights.Light,
					Foreground = PlaceholderForeground,
					HorizontalAlignment = HorizontalAlignment.Center,
					VerticalAlignment = VerticalAlignment.Center,
					Margin = new Thickness(0, 150, 0, 0),
					IsHitTestVisible = false,
				});
			}
			catch (Exception e)
			{
				_logger.Error(e);
				_placeholder = null;
				return;
			}

			// The overlay anchors at cell 0,0 and spans Rows−1 by Columns−1 cells; with the
			// default 24 that is 23×23, and the centered alignment places it within that span.
			SetRow(_placeholder, 0);
			SetColumn(_placeholder, 0);
			SetRowSpan(_placeholder, Rows - 1);
			SetColumnSpan(_placeholder, Columns - 1);
			Children.Add(_placeholder);
		}

		/// <summary>
		/// Text color of the placeholder header; it is copied once when the overlay is built, so a
		/// later change only affects the next overlay.
		/// </summary>
		public static readonly DependencyProperty PlaceholderForegroundProperty = DependencyProperty.Register
			(
				nameof(PlaceholderForeground),
				typeof(Brush),
				typeof(ExtendedGrid),
				new FrameworkPropertyMetadata(Brushes.White)
			);
		public Brush PlaceholderForeground
		{
			get => (Brush)GetValue(PlaceholderForegroundProperty);
			set => SetValue(PlaceholderForegroundProperty, value);
		}

		/// <summary>
		/// Each ExtendedGrid replaces the default list with its own instance in the constructor.
		/// </summary>
		public static readonly DependencyProperty GridFramesProperty = DependencyProperty.Register
			(
				nameof(GridFrames),
				typeof(List<IExtendedGridFrame>),
				typeof(ExtendedGrid),
				new FrameworkPropertyMetadata(new List<IExtendedGridFrame>(), GridFramesChangedCallback)
			);
		/// <summary>
		/// Frames shown on the grid. Assigning a new list re-syncs the containers through the
		/// callback, whereas OnDrop and DetachElement(frame, resetSize) change the current list in
		/// place without firing the callback.
		/// </summary>
		public List<IExtendedGridFrame> GridFrames
		{
			get => (List<IExtendedGridFrame>)GetValue(GridFramesProperty);
			set => SetValue(GridFramesProperty, value);
		}

		/// <summary>
		/// Containers of the old list are removed before those of the new list are created, so a
		/// frame present in both lists is rebuilt, not duplicated; placeholder visibility is then
		/// recomputed.
		/// </summary>
		private static void GridFramesChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			ExtendedGrid extendedGrid = (ExtendedGrid)obj;
			extendedGrid.DetachGridFrames(e.OldValue);
			extendedGrid.AttachGridFrames(e.NewValue);
			extendedGrid.TogglePlaceholder();
		}

		private void DetachGridFrames(object value)
		{
			// A value that is not a frame list, such as null, is ignored; frames without a
			// matching active container are skipped inside DetachElement.
			if (value is not List<IExtendedGridFrame> gridFrames) return;
			foreach (IExtendedGridFrame gridFrame in gridFrames)
			{
				DetachElement(gridFrame);
			}
		}

		private void AttachGridFrames(object value)
		{
			// Each frame is placed at its own stored Row, Column, Height and Width without any
			// bound or overlap check.
			if (value is not List<IExtendedGridFrame> gridFrames) return;
			foreach (IExtendedGridFrame gridFrame in gridFrames)
			{
				AttachElement(gridFrame);
			}
		}

		protected override void OnInitialized(EventArgs e)
		{
			// Rows, columns and cells are built once here, so Rows and Columns must already have
			// their final values when initialization completes.
			CreateGrid();
			base.OnInitialized(e);
		}

		protected override void OnDragEnter(DragEventArgs e)
		{
			// The placeholder stays hidden for the whole drag; OnDragLeave or a rejected drop
			// restores it from _activeGridContainer.
			HidePlaceholder();
		}

		protected override void OnDragOver(DragEventArgs e)
		{
			Point mousePosition = e.GetPosition(this);
			// Resolves the dragged payload to an attachable item; payloads that do not resolve
			// leave any current shading as it is.
			IExtendedGridAttachable? gridAttachable = ExtendedGridHelper.TryGetElement(ExtendedGridHelper.GetDragObject(e.Data));
			this.GetRowColumn(mousePosition, out int nearestRow, out int nearestColumn);

			if (gridAttachable == null) return;

			// The target rectangle is DefaultHeight×DefaultWidth anchored at the pointer's nearest
			// cell as its top-left; when it crosses the far edges or overlaps a container, the
			// shading is cleared.
			if (!IsDragDropValid(gridAttachable, nearestRow, nearestColumn))
			{
				RemoveDragShadow();

				return;
			}

			SetDragShadow(ExtendedGridHelper.GetAffectedCells(nearestRow, nearestColumn, gridAttachable.DefaultHeight, gridAttachable.DefaultWidth));
		}

		protected override void OnDragLeave(DragEventArgs e)
		{
			RemoveDragShadow();
			TogglePlaceholder();
		}

		protected override void OnDrop(DragEventArgs e)
		{
			// Repeats the drag-over checks at the drop position; a null or rejected item only
			// restores placeholder visibility.
			IExtendedGridAttachable? gridAttachable = ExtendedGridHelper.TryGetElement(ExtendedGridHelper.GetDragObject(e.Data));
			this.GetRowColumn(e.GetPosition(this), out int nearestRow, out int nearestColumn);

			if (gridAttachable == null)
			{
				TogglePlaceholder();
				return;
			}
			if (!IsDragDropValid(gridAttachable, nearestRow, nearestColumn))
			{
				TogglePlaceholder();
				return;
			}

			// AttachElement also clears the shading, and the shared drag feedback is removed only
			// after a successful drop.
			AttachElement(gridAttachable, nearestRow, nearestColumn);
			DragDropHelper.RemoveDragDropFeedback();
		}

		protected override void OnMouseDown(MouseButtonEventArgs e)
		{
			// Only a fresh left press can start an adjustment; other buttons and releases are
			// ignored here.
			if (e.ChangedButton != MouseButton.Left || e.ButtonState != MouseButtonState.Pressed) return;

			Point position = e.GetPosition(this);
			this.GetRowColumn(position, out int targetRow, out int targetColumn);
			ExtendedGridContainer? targetContainer = TryGetContainer(targetRow, targetColumn);

			if (targetContainer == null) return;

			// A container whose frame has no visual counts as not attachable and cannot be moved
			// or resized.
			AttachableType attachableType = targetContainer.GridFrame.Visual?.AttachableType ?? AttachableType.NotAttachable;

			// _mouseHitType still holds the value from the last hover, so the press is ignored
			// unless the pointer was already over a body, edge or corner.
			if (_mouseHitType == HitType.None || attachableType == AttachableType.NotAttachable) return;

			// The drag info is constructed with the pressed cell, and later moves measure their
			// offsets from it.
			_extendedGridDragInfo = new ExtendedGridDragInfo(targetContainer, targetRow, targetColumn);
			_dragInProgress = true;

			if (targetContainer.GridFrame.Visual != null)
			{
				// All other visuals are locked and the target is flagged as adjusting until
				// CompleteDragDrop reverses both.
				LockVisual(GetVisualsExcept(targetContainer.GridFrame.Visual));
				targetContainer.GridFrame.Visual.IsAdjusting = true;
			}

			SetHitType(position, targetContainer);
			SetMouseCursor();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			Point mousePosition = e.GetPosition(this);
			this.GetRowColumn(mousePosition, out int nearestRow, out int nearestColumn);

			// Without an active drag, mouse movement only updates the hit type and cursor for
			// hover feedback.
			if (!_dragInProgress)
			{
				ShowAdjustOpportunities(mousePosition, nearestRow, nearestColumn);
				return;
			}

			CalculateResizedContainer(mousePosition, nearestRow, nearestColumn);
		}

		/// <summary>
		/// Mouse up ends any adjustment; the container keeps whatever was last applied.
		/// </summary>
		protected override void OnMouseUp(MouseButtonEventArgs e)
		{
			CompleteDragDrop();
		}

		/// <summary>
		/// Leaving the grid ends the adjustment as well, so a drag cannot continue outside the
		/// grid.
		/// </summary>
		protected override void OnMouseLeave(MouseEventArgs e)
		{
			CompleteDragDrop();
		}

		/// <summary>
		/// Turns the pointer position into new values for the dragged container according to
		/// _mouseHitType. A body hit delegates to MoveContainer. Edge and corner hits each produce
		/// a row PositionLength and a column PositionLength, where −1 in either field means "leave
		/// unchanged". Non-negative parts are copied into the drag info and then applied with
		/// AdjustContainer.
		/// </summary>
		private void CalculateResizedContainer(Point mousePosition, int targetRow, int targetColumn)
		{
			if (_extendedGridDragInfo == null) return;

			// Edge resizing uses these two gap-based cell indices from the extension methods, and
			// only the bottom-left corner's left edge and the body move use the nearest cell.
			this.GetRowColumnWithGapPositive(mousePosition, out int rowPositiveGap, out int columnPositiveGap);
			this.GetRowColumnWithGapNegative(mousePosition, out int rowNegativeGap, out int columnNegativeGap);

			IExtendedGridFrame gridFrame = _extendedGridDragInfo.DraggedContainer.GridFrame;
			// When the positive-gap row is above the frame's top row and the negative-gap row is
			// below it at the same time, no change is made for this move.
			if (rowPositiveGap < gridFrame.Row && rowNegativeGap > gridFrame.Row) return;

			int targetRowNextRow = rowPositiveGap + 1;
			// A frame at Row 3 with Height 4 covers rows 3–6, so lastRowOfTarget is 6.
			int lastRowOfTarget = gridFrame.Row + gridFrame.Height - 1;
			int lastColumnOfTarget = gridFrame.Column + gridFrame.Width - 1;

			// −1 marks "no change"; only values of 0 or more are copied below.
			PositionLength rowActionResult = new(-1, -1);
			PositionLength columnActionResult = new(-1, -1);
			switch (_mouseHitType)
			{
				case HitType.None:
					break;
				case HitType.Body:
					MoveContainer(targetRow, targetColumn);
					return;
				case HitType.UR:
					// The top edge of the upper-right corner is measured one row below the
					// positive-gap row, while the right edge uses the positive-gap column.
					rowActionResult = GetResizedRowHeightTop(gridFrame, targetRowNextRow);
					columnActionResult = new PositionLength(-1, GetResizedWidthRight(gridFrame, columnPositiveGap, lastColumnOfTarget));
					break;
				case HitType.UL:
					rowActionResult = GetResizedRowHeightTop(gridFrame, rowNegativeGap);
					columnActionResult = GetResizedColumnWidthLeft(gridFrame, columnNegativeGap);
					break;
				case HitType.LR:
					rowActionResult = new PositionLength(-1, GetResizedHeightBottom(gridFrame, rowPositiveGap, lastRowOfTarget));
					columnActionResult = new PositionLength(-1, GetResizedWidthRight(gridFrame, columnPositiveGap, lastColumnOfTarget));
					break;
				case HitType.LL:
					rowActionResult = new PositionLength(-1, GetResizedHeightBottom(gridFrame, rowPositiveGap, lastRowOfTarget));
					// The left edge of the lower-left corner follows the nearest column instead of
					// the negative-gap column.
					columnActionResult = GetResizedColumnWidthLeft(gridFrame, targetColumn);
					break;
				case HitType.R:
					columnActionResult = new PositionLength(-1, GetResizedWidthRight(gridFrame, columnPositiveGap, lastColumnOfTarget));
					break;
				case HitType.L:
					columnActionResult = GetResizedColumnWidthLeft(gridFrame, columnNegativeGap);
					break;
				case HitType.B:
					rowActionResult = new PositionLength(-1, GetResizedHeightBottom(gridFrame, rowPositiveGap, lastRowOfTarget));
					break;
				case HitType.T:
					rowActionResult = GetResizedRowHeightTop(gridFrame, rowNegativeGap);
					break;
			}

			if (rowActionResult.Position >= 0)
			{
				_extendedGridDragInfo.DraggedContainerRow = rowActionResult.Position;
			}
			if (rowActionResult.Length >= 0)
			{
				_extendedGridDragInfo.DraggedContainerHeight = rowActionResult.Length;
			}
			if (columnActionResult.Position >= 0)
			{
				_extendedGridDragInfo.DraggedContainerColumn = columnActionResult.Position;
			}
			if (columnActionResult.Length >= 0)
			{
				_extendedGridDragInfo.DraggedContainerWidth = columnActionResult.Length;
			}

			// AdjustContainer writes a row or column only for hit types that move the top or left
			// edge, and writes only the spans that hit type changes.
			AdjustContainer(_extendedGridDragInfo.DraggedContainerRow, _extendedGridDragInfo.DraggedContainerColumn);
		}

		/// <summary>
		/// Shifts the container by the pointer's offset in cells from the reference cell instead of
		/// snapping its top-left corner to the pointer. Grabbing the middle of a container
		/// therefore keeps the grab point under the pointer. A shift that would cross a far edge or
		/// overlap another container shows the No cursor and changes nothing.
		/// </summary>
		private void MoveContainer(int targetRow, int targetColumn)
		{
			if (_extendedGridDragInfo == null) return;

			int draggedRow = _extendedGridDragInfo.DraggedContainerRow;
			int draggedColumn = _extendedGridDragInfo.DraggedContainerColumn;
			// While the pointer stays in the reference cell there is nothing to move.
			if (draggedRow == targetRow && draggedColumn == targetColumn) return;

			AdjustTargetRow(ref targetRow, ref draggedRow);
			AdjustTargetColumn(ref targetColumn, ref draggedColumn);

			if (!IsDragDropValid(_extendedGridDragInfo.DraggedContainer.GridFrame, targetRow, targetColumn))
			{
				SetMouseCursor(true);
				return;
			}
			SetMouseCursor();

			// The reference cell advances only after the new position validates, so a rejected
			// move is measured again from the old reference on the next mouse move.
			_extendedGridDragInfo.DraggedContainerRow = draggedRow;
			_extendedGridDragInfo.DraggedContainerColumn = draggedColumn;

			AdjustContainer(targetRow, targetColumn);
		}

		/// <summary>
		/// Hover feedback: the hit type and cursor follow the container under the pointer, and over
		/// empty cells the hit type is None with the arrow cursor.
		/// </summary>
		private void ShowAdjustOpportunities(Point mousePosition, int targetRow, int targetColumn)
		{
			ExtendedGridContainer? targetElement = TryGetContainer(targetRow, targetColumn);
			SetHitType(mousePosition, targetElement);
			SetMouseCursor();
		}

		/// <summary>
		/// Body, UR, UL and T set the row; Body, UL, LL and L set the column. Every resize hit type
		/// writes the spans it changes, and None or unknown types do nothing.
		/// </summary>
		private void AdjustContainer(int targetRow, int targetColumn)
		{
			switch (_mouseHitType)
			{
				case HitType.None:
					return;
				case HitType.Body:
					AdjustRow(targetRow);
					AdjustColumn(targetColumn);
					break;
				case HitType.UR:
					AdjustRow(targetRow);
					AdjustHeight();
					AdjustWidth();
					break;
				case HitType.UL:
					AdjustRow(targetRow);
					AdjustColumn(targetColumn);
					AdjustHeight();
					AdjustWidth();
					break;
				case HitType.LR:
					AdjustHeight();
					AdjustWidth();
					break;
				case HitType.LL:
					AdjustColumn(targetColumn);
					AdjustHeight();
					AdjustWidth();
					break;
				case HitType.R:
					AdjustWidth();
					break;
				case HitType.L:
					AdjustColumn(targetColumn);
					AdjustWidth();
					break;
				case HitType.B:
					AdjustHeight();
					break;
				case HitType.T:
					AdjustRow(targetRow);
					AdjustHeight();
					break;
				default:
					return;
			}
		}

		/// <summary>
		/// Writes the row to both the frame model and the container's Grid.Row so the two stay in
		/// step; a negative row, which is the −1 marker, is ignored.
		/// </summary>
		private void AdjustRow(int targetRow)
		{
			if (_extendedGridDragInfo == null) return;
			if (targetRow < 0) return;

			_extendedGridDragInfo.DraggedContainer.GridFrame.Row = targetRow;
			Grid.SetRow(_extendedGridDragInfo.DraggedContainer, targetRow);
		}

		private void AdjustColumn(int targetColumn)
		{
			if (_extendedGridDragInfo == null) return;
			if (targetColumn < 0) return;

			_extendedGridDragInfo.DraggedContainer.GridFrame.Column = targetColumn;
			Grid.SetColumn(_extendedGridDragInfo.DraggedContainer, targetColumn);
		}

		/// <summary>
		/// A height of 0 is skipped, so a zero row span is never applied to the frame or container.
		/// </summary>
		private void AdjustHeight()
		{
			if (_extendedGridDragInfo == null) return;
			if (_extendedGridDragInfo.DraggedContainerHeight == 0) return;

			_extendedGridDragInfo.DraggedContainer.GridFrame.Height = _extendedGridDragInfo.DraggedContainerHeight;
			Grid.SetRowSpan(_extendedGridDragInfo.DraggedContainer, _extendedGridDragInfo.DraggedContainerHeight);
		}

		/// <summary>
		/// A width of 0 is skipped, so a zero column span is never applied.
		/// </summary>
		private void AdjustWidth()
		{
			if (_extendedGridDragInfo == null) return;
			if (_extendedGridDragInfo.DraggedContainerWidth == 0) return;

			_extendedGridDragInfo.DraggedContainer.GridFrame.Width = _extendedGridDragInfo.DraggedContainerWidth;
			Grid.SetColumnSpan(_extendedGridDragInfo.DraggedContainer, _extendedGridDragInfo.DraggedContainerWidth);
		}

		/// <summary>
		/// Converts the pointer row into the frame's new top row by adding the pointer's offset
		/// from the reference row to the frame's current Row, and moves the reference by the same
		/// amount. Example: Row 2, reference 5, pointer 7 gives top row 4 and reference 7; pointer
		/// 3 gives top row 0 and reference 3.
		/// </summary>
		private void AdjustTargetRow(ref int targetRow, ref int draggedRow)
		{
			if (draggedRow == targetRow)
			{
				targetRow = _extendedGridDragInfo!.DraggedContainer.GridFrame.Row;
			}
			else if (targetRow > draggedRow)
			{
				targetRow = _extendedGridDragInfo!.DraggedContainer.GridFrame.Row + (targetRow - draggedRow);
				draggedRow += targetRow - _extendedGridDragInfo.DraggedContainer.GridFrame.Row;
			}
			else if (targetRow < draggedRow)
			{
				targetRow = _extendedGridDragInfo!.DraggedContainer.GridFrame.Row - (draggedRow - targetRow);
				draggedRow -= _extendedGridDragInfo.DraggedContainer.GridFrame.Row - targetRow;
			}
		}

		/// <summary>
		/// Same offset rule for columns: Column 1, reference 4, pointer 6 gives left column 3 and
		/// reference 6.
		/// </summary>
		private void AdjustTargetColumn(ref int targetColumn, ref int draggedColumn)
		{
			if (draggedColumn == targetColumn)
			{
				targetColumn = _extendedGridDragInfo!.DraggedContainer.GridFrame.Column;
			}
			else if (targetColumn > draggedColumn)
			{
				targetColumn = _extendedGridDragInfo!.DraggedContainer.GridFrame.Column + (targetColumn - draggedColumn);
				draggedColumn += targetColumn - _extendedGridDragInfo.DraggedContainer.GridFrame.Column;
			}
			else if (targetColumn < draggedColumn)
			{
				targetColumn = _extendedGridDragInfo!.DraggedContainer.GridFrame.Column - (draggedColumn - targetColumn);
				draggedColumn -= _extendedGridDragInfo.DraggedContainer.GridFrame.Column - targetColumn;
			}
		}

		/// <summary>
		/// Moving the top edge: a row above the current top grows the frame upward, a row below it
		/// shrinks the frame, and the same row returns (−1, −1). Example: Row 5, Height 3, target
		/// row 3 checks the two-row band 3–4 and gives (3, 5) when that band yields two distinct
		/// rows.
		/// </summary>
		private PositionLength GetResizedRowHeightTop(IExtendedGridFrame gridFrame, int targetRow)
		{
			if (targetRow < gridFrame.Row)
			{
				int draggedHeight = gridFrame.Row - targetRow;
				// This simplifies to targetRow, which becomes the new top row.
				int gridRow = gridFrame.Row - (gridFrame.Row - targetRow);
				return GetResizedRowHeightTopPositive(gridFrame, draggedHeight, gridRow);
			}

			if (targetRow > gridFrame.Row)
			{
				int draggedHeight = targetRow - gridFrame.Row;
				int targetedRow = gridFrame.Row + draggedHeight;
				return GetResizedRowHeightTopNegative(gridFrame, draggedHeight, targetedRow);
			}

			return new PositionLength(-1, -1);
		}

		/// <summary>
		/// Validates only the newly covered band above the frame, with the dragged container
		/// excluded from the occupancy check, and adds the band's distinct row count to Height.
		/// </summary>
		private PositionLength GetResizedRowHeightTopPositive(IExtendedGridFrame gridFrame, int draggedHeight, int gridRow)
		{
			if (!IsDragDropValid(_extendedGridDragInfo!.DraggedContainer.GridFrame, gridRow, gridFrame.Column, draggedHeight, gridFrame.Width))
			{
				return new PositionLength(-1, -1);
			}

			List<(int row, int column)> affectedCells = ExtendedGridHelper.GetAffectedCells(gridRow, gridFrame.Column, draggedHeight, gridFrame.Width);
			int affectedHeight = affectedCells
				.Select(x => x.row)
				.Distinct()
				.ToList()
				.Count;
			return new PositionLength(gridRow, gridFrame.Height + affectedHeight);
		}

		/// <summary>
		/// Shrinking from the top is refused when it would leave the frame below MinimalHeight.
		/// </summary>
		private PositionLength GetResizedRowHeightTopNegative(IExtendedGridFrame gridFrame, int draggedHeight, int gridRow)
		{
			if (gridFrame.Height - draggedHeight < gridFrame.MinimalHeight)
			{
				return new PositionLength(-1, -1);
			}

			// The checked band runs from the new top row for draggedHeight rows. Example: Row 5,
			// Height 4, target row 7 checks rows 7–8 and returns (7, 2).
			if (!IsDragDropValid(_extendedGridDragInfo!.DraggedContainer.GridFrame, gridRow, gridFrame.Column, draggedHeight, gridFrame.Width))
			{
				return new PositionLength(-1, -1);
			}

			List<(int row, int column)> affectedCells = ExtendedGridHelper.GetAffectedCells(gridRow, gridFrame.Column, draggedHeight, gridFrame.Width);
			int affectedHeight = affectedCells
				.Select(x => x.row)
				.Distinct()
				.ToList()
				.Count;
			return new PositionLength(gridRow, gridFrame.Height - affectedHeight);
		}

		/// <summary>
		/// Moving the bottom edge: a target below lastRowOfTarget grows the frame, a target above
		/// it shrinks the frame, and an equal row returns −1. Example: Row 3, Height 4 (last row
		/// 6): target 8 adds band rows 7–8 for Height 6, and target 5 removes one row for Height 3
		/// if MinimalHeight allows.
		/// </summary>
		private int GetResizedHeightBottom(IExtendedGridFrame gridFrame, int targetRow, int lastRowOfTarget)
		{
			if (targetRow > lastRowOfTarget)
			{
				int draggedHeight = targetRow - lastRowOfTarget;
				int gridRow = lastRowOfTarget + 1;
				return GetResizedHeightBottomPositive(gridFrame, draggedHeight, gridRow);
			}

			if (targetRow < lastRowOfTarget)
			{
				// The new height would be Height minus the rows given up; below MinimalHeight the
				// edge does not move.
				if (gridFrame.Height - (lastRowOfTarget - targetRow) < gridFrame.MinimalHeight)
				{
					return -1;
				}

				int draggedHeight = lastRowOfTarget - targetRow;
				int gridRow = lastRowOfTarget;
				return GetResizedHeightBottomNegative(gridFrame, draggedHeight, gridRow);
			}

			return -1;
		}

		/// <summary>
		/// Checks the band just below the current bottom row for bounds and other containers, then
		/// adds its distinct row count.
		/// </summary>
		private int GetResizedHeightBottomPositive(IExtendedGridFrame gridFrame, int draggedHeight, int gridRow)
		{
			if (!IsDragDropValid(_extendedGridDragInfo!.DraggedContainer.GridFrame, gridRow, gridFrame.Column, draggedHeight, gridFrame.Width))
			{
				return -1;
			}

			List<(int row, int column)> affectedCells = ExtendedGridHelper.GetAffectedCells(gridRow, gridFrame.Column, draggedHeight, gridFrame.Width);
			int affectedHeight = affectedCells
				.Select(x => x.row)
				.Distinct()
				.ToList()
				.Count;
			return gridFrame.Height + affectedHeight;
		}

		/// <summary>
		/// Checks the one-or-more-row band starting at the current last row and subtracts its
		/// distinct row count from Height.
		/// </summary>
		private int GetResizedHeightBottomNegative(IExtendedGridFrame gridFrame, int draggedHeight, int gridRow)
		{
			if (!IsDragDropValid(_extendedGridDragInfo!.DraggedContainer.GridFrame, gridRow, gridFrame.Column, draggedHeight, gridFrame.Width))
			{
				return -1;
			}

			List<(int row, int column)> affectedCells = ExtendedGridHelper.GetAffectedCells(gridRow, gridFrame.Column, draggedHeight, gridFrame.Width);
			int affectedHeight = affectedCells
				.Select(x => x.row)
				.Distinct()
				.ToList()
				.Count;
			return gridFrame.Height - affectedHeight;
		}

		/// <summary>
		/// Moving the left edge: a column left of the current one grows the frame leftward, and a
		/// column right of it shrinks the frame. Example: Column 2, Width 5: target 0 gives (0, 7),
		/// and target 4 gives (4, 3) if MinimalWidth allows.
		/// </summary>
		private PositionLength GetResizedColumnWidthLeft(IExtendedGridFrame gridFrame, int targetColumn)
		{
			if (targetColumn < gridFrame.Column)
			{
				int draggedWidth = gridFrame.Column - targetColumn;
				int gridColumn = gridFrame.Column - (gridFrame.Column - targetColumn);
				return GetResizedColumnWidthLeftPositive(gridFrame, draggedWidth, gridColumn);
			}

			if (targetColumn > gridFrame.Column)
			{
				int draggedWidth = targetColumn - gridFrame.Column;
				int gridColumn = targetColumn;
				return GetResizedColumnWidthLeftNegative(gridFrame, draggedWidth, gridColumn);
			}

			return new PositionLength(-1, -1);
		}

		/// <summary>
		/// Validates only the newly covered columns left of the frame and adds their distinct
		/// column count to Width.
		/// </summary>
		private PositionLength GetResizedColumnWidthLeftPositive(IExtendedGridFrame gridFrame, int draggedWidth, int gridColumn)
		{
			if (!IsDragDropValid(_extendedGridDragInfo!.DraggedContainer.GridFrame, gridFrame.Row, gridColumn, gridFrame.Height, draggedWidth))
			{
				return new PositionLength(-1, -1);
			}

			List<(int row, int column)> affectedCells = ExtendedGridHelper.GetAffectedCells(gridFrame.Row, gridColumn, gridFrame.Height, draggedWidth);
			int affectedWidth = affectedCells
				.Select(x => x.column)
				.Distinct()
				.ToList()
				.Count;
			return new PositionLength(gridColumn, gridFrame.Width + affectedWidth);
		}

		private PositionLength GetResizedColumnWidthLeftNegative(IExtendedGridFrame gridFrame, int draggedWidth, int gridColumn)
		{
			// Shrinking from the left is refused when the remaining width would fall below
			// MinimalWidth.
			if (gridFrame.Width - draggedWidth < gridFrame.MinimalWidth)
			{
				return new PositionLength(-1, -1);
			}

			if (!IsDragDropValid(_extendedGridDragInfo!.DraggedContainer.GridFrame, gridFrame.Row, gridColumn, gridFrame.Height, draggedWidth))
			{
				return new PositionLength(-1, -1);
			}

			List<(int row, int column)> affectedCells = ExtendedGridHelper.GetAffectedCells(gridFrame.Row, gridColumn, gridFrame.Height, draggedWidth);
			int affectedWidth = affectedCells
				.Select(x => x.column)
				.Distinct()
				.ToList()
				.Count;
			return new PositionLength(gridColumn, gridFrame.Width - affectedWidth);
		}

		/// <summary>
		/// Moving the right edge mirrors the bottom edge. Example: Column 2, Width 3 (last column
		/// 4): target 6 grows the frame to Width 5, and target 3 shrinks it to Width 2 if
		/// MinimalWidth allows.
		/// </summary>
		private int GetResizedWidthRight(IExtendedGridFrame gridFrame, int targetColumn, int lastColumnOfTarget)
		{
			if (targetColumn > lastColumnOfTarget)
			{
				int draggedWidth = targetColumn - lastColumnOfTarget;
				int gridColumn = lastColumnOfTarget + 1;
				return GetCellsResizedRightPositive(gridFrame, draggedWidth, gridColumn);
			}

			if (targetColumn < lastColumnOfTarget)
			{
				if (gridFrame.Width - (lastColumnOfTarget - targetColumn) < gridFrame.MinimalWidth)
				{
					return -1;
				}

				int draggedWidth = lastColumnOfTarget - targetColumn;
				int gridColumn = lastColumnOfTarget;
				return GetCellsResizedRightNegative(gridFrame, draggedWidth, gridColumn);
			}

			return -1;
		}

		private int GetCellsResizedRightPositive(IExtendedGridFrame gridFrame, int draggedWidth, int gridColumn)
		{
			// These right-edge helpers validate against their gridFrame argument, which
			// CalculateResizedContainer always passes as the dragged container's frame, so that
			// frame is excluded from the occupancy check as in the other helpers.
			if (!IsDragDropValid(gridFrame, gridFrame.Row, gridColumn, gridFrame.Height, draggedWidth))
			{
				return -1;
			}

			List<(int row, int column)> affectedCells = ExtendedGridHelper.GetAffectedCells(gridFrame.Row, gridColumn, gridFrame.Height, draggedWidth);
			int affectedWidth = affectedCells
				.Select(x => x.column)
				.Distinct()
				.ToList()
				.Count;
			return gridFrame.Width + affectedWidth;
		}

		private int GetCellsResizedRightNegative(IExtendedGridFrame gridFrame, int draggedWidth, int gridColumn)
		{
			if (!IsDragDropValid(gridFrame, gridFrame.Row, gridColumn, gridFrame.Height, draggedWidth))
			{
				return -1;
			}

			List<(int row, int column)> affectedCells = ExtendedGridHelper.GetAffectedCells(gridFrame.Row, gridColumn, gridFrame.Height, draggedWidth);
			int affectedWidth = affectedCells
				.Select(x => x.column)
				.Distinct()
				.ToList()
				.Count;
			return gridFrame.Width - affectedWidth;
		}

		private void CreateGrid()
		{
			CreateRows();
			CreateColumns();
			CreateCells();
		}

		private void CreateRows()
		{
			for (int i = 0; i < Rows; i++)
			{
				// Equal star heights split the available height evenly across all rows.
				RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
			}
		}

		private void CreateColumns()
		{
			for (int i = 0; i < Columns; i++)
			{
				ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			}
		}

		/// <summary>
		/// Creates one ExtendedGridCell per slot, with an automation id built from its indices,
		/// such as GridCellR0C3; SetDragShadow later finds these cells by their Grid.Row and
		/// Grid.Column.
		/// </summary>
		private void CreateCells()
		{
			for (int i = 0; i < Rows; i++)
			{
				for (int j = 0; j < Columns; j++)
				{
					var cell = new ExtendedGridCell(this);
					cell.SetValue(AutomationProperties.AutomationIdProperty, $"GridCellR{i}C{j}");

					SetRow(cell, i);
					SetColumn(cell, j);
					Children.Add(cell);
				}
			}
		}

		private void TogglePlaceholder()
		{
			if (_placeholder == null) return;

			// Visible exactly when no container is active.
			_placeholder.Visibility = _activeGridContainer.Any() ? Visibility.Hidden : Visibility.Visible;
		}

		private void HidePlaceholder()
		{
			if (_placeholder == null) return;

			_placeholder.Visibility = Visibility.Hidden;
		}

		/// <summary>
		/// Wraps a frame that is already in GridFrames at its stored position and spans, so the
		/// frame is not added to the list again. The method group subscribed to OnDetachElement is
		/// the DetachElement overload matching that event's delegate signature.
		/// </summary>
		private void AttachElement(IExtendedGridFrame gridFrame)
		{
			var cell = new ExtendedGridContainer(gridFrame);

			SetRow(cell, cell.GridFrame.Row);
			SetColumn(cell, cell.GridFrame.Column);
			SetRowSpan(cell, cell.GridFrame.Height);
			SetColumnSpan(cell, cell.GridFrame.Width);
			Children.Add(cell);
			_activeGridContainer.Add(cell);
			// IsActive is set true only for OnceAttachable items; every detach path sets it back
			// to false.
			cell.GridAttachable.IsActive = cell.GridAttachable.AttachableType == AttachableType.OnceAttachable;
			cell.GridFrame.OnDetachElement += DetachElement;
		}

		/// <summary>
		/// Creates a container for a dropped item at the target cell with its default size and adds
		/// the frame to the current GridFrames list in place. The frame's position and size are
		/// then written so the model matches the Grid attached values set above.
		/// </summary>
		private void AttachElement(IExtendedGridAttachable gridAttachable, int targetRow, int targetColumn)
		{
			var cell = new ExtendedGridContainer(gridAttachable);

			SetRow(cell, targetRow);
			SetColumn(cell, targetColumn);
			SetRowSpan(cell, cell.GridFrame.DefaultHeight);
			SetColumnSpan(cell, cell.GridFrame.DefaultWidth);
			GridFrames.Add(cell.GridFrame);
			Children.Add(cell);
			_activeGridContainer.Add(cell);
			cell.GridAttachable.IsActive = cell.GridAttachable.AttachableType == AttachableType.OnceAttachable;
			cell.GridFrame.Row = targetRow;
			cell.GridFrame.Column = targetColumn;
			cell.GridFrame.Height = cell.GridFrame.DefaultHeight;
			cell.GridFrame.Width = cell.GridFrame.DefaultWidth;
			cell.GridFrame.OnDetachElement += DetachElement;
			RemoveDragShadow();
		}

		/// <summary>
		/// Removes the frame's container from Children and the active list but leaves the frame in
		/// GridFrames; DetachGridFrames uses this overload while a list is being replaced.
		/// </summary>
		private void DetachElement(IExtendedGridFrame gridFrame)
		{
			ExtendedGridContainer? cell = TryGetContainer(gridFrame);
			if (cell == null) return;

			cell.GridAttachable.IsActive = false;
			cell.GridFrame.OnDetachElement -= DetachElement;
			Children.Remove(cell);
			_activeGridContainer.Remove(cell);
			TogglePlaceholder();
		}

		/// <summary>
		/// Unlike the other overload, also removes the frame from GridFrames and can restore its
		/// default spans before the container is removed.
		/// </summary>
		private void DetachElement(IExtendedGridFrame gridFrame, bool resetSize)
		{
			ExtendedGridContainer? cell = TryGetContainer(gridFrame);
			if (cell == null) return;

			cell.GridAttachable.IsActive = false;
			if (resetSize)
			{
				cell.GridFrame.Height = cell.GridFrame.DefaultHeight;
				cell.GridFrame.Width = cell.GridFrame.DefaultWidth;
			}
			cell.GridFrame.OnDetachElement -= DetachElement;
			GridFrames.Remove(gridFrame);
			Children.Remove(cell);
			_activeGridContainer.Remove(cell);
			TogglePlaceholder();
		}

		/// <summary>
		/// Returns the first active container whose current Grid row/column span covers the cell,
		/// or null when the cell is empty.
		/// </summary>
		private ExtendedGridContainer? TryGetContainer(int targetRow, int targetColumn)
		{
			foreach (ExtendedGridContainer container in _activeGridContainer)
			{
				int row = GetRow(container);
				int column = GetColumn(container);
				int rowSpan = GetRowSpan(container);
				int columnSpan = GetColumnSpan(container);

				var affectedCells = ExtendedGridHelper.GetAffectedCells(row, column, rowSpan, columnSpan);

				foreach ((int currentRow, int currentColumn) in affectedCells)
				{
					if (targetRow == currentRow && targetColumn == currentColumn)
					{
						return container;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Matches by the frame's Equals, returning the first match or null.
		/// </summary>
		private ExtendedGridContainer? TryGetContainer(IExtendedGridFrame gridFrame)
		{
			foreach (ExtendedGridContainer container in _activeGridContainer)
			{
				if (!container.GridFrame.Equals(gridFrame)) continue;

				return container;
			}

			return null;
		}

		/// <summary>
		/// Lists each cell of the proposed rectangle that another container covers, once per
		/// covering container. The container of gridFrame is skipped so a frame never collides with
		/// itself while being moved or resized. With a null frame, as for a new drop, every
		/// container counts, since Equals(null) is false.
		/// </summary>
		private IEnumerable<(int row, int column)> GetOccupiedCells(int row, int column, int height, int width, IExtendedGridFrame gridFrame)
		{
			var occupiedCells = new List<(int row, int column)>();
			List<(int row, int column)> affectedCells = ExtendedGridHelper.GetAffectedCells(row, column, height, width);
			ExtendedGridContainer? containerToBeChanged = TryGetContainer(gridFrame);

			List<(ExtendedGridContainer container, List<(int row, int column)> affectedCells)> affectedCellsPerContainers = GetActiveContainerRowsColumns();
			if (!affectedCellsPerContainers.Any()) return occupiedCells;

			foreach ((int affectedCellRow, int affectedCellColumn) in affectedCells)
			{
				foreach ((ExtendedGridContainer container, List<(int row, int column)> rowsColumns) in affectedCellsPerContainers)
				{
					if (container.Equals(containerToBeChanged)) continue;

					foreach ((int rowOfContainer, int columnOfContainer) in rowsColumns)
					{
						if (affectedCellRow == rowOfContainer && affectedCellColumn == columnOfContainer)
						{
							occupiedCells.Add(new ValueTuple<int, int>(affectedCellRow, affectedCellColumn));
						}
					}
				}
			}

			return occupiedCells;
		}

		/// <summary>
		/// Builds each container's covered cells from Children using the current Grid attached
		/// values, so a container mid-drag is measured at its latest applied position. Example: Row
		/// 2, Column 3, spans 2×2 gives (2,3), (2,4), (3,3), (3,4).
		/// </summary>
		private List<(ExtendedGridContainer container, List<(int row, int column)> affectedCells)> GetActiveContainerRowsColumns()
		{
			var affectedCellsPerContainers = new List<(ExtendedGridContainer container, List<(int row, int column)> affectedCells)>();
			foreach (object child in Children)
			{
				if (child is not UIElement uiElement) continue;
				if (uiElement is not ExtendedGridContainer container) continue;

				var affectedCells = new List<(int row, int column)>();
				int containerRow = GetRow(container);
				int containerColumn = GetColumn(container);
				int containerRowSpan = GetRowSpan(container);
				int containerColumnSpan = GetColumnSpan(container);

				int lastOccupiedRow = containerRowSpan + containerRow;
				int lastOccupiedColumn = containerColumnSpan + containerColumn;

				for (int i = containerRow; i < lastOccupiedRow; i++)
				{
					for (int j = containerColumn; j < lastOccupiedColumn; j++)
					{
						affectedCells.Add((i, j));
					}
				}

				affectedCellsPerContainers.Add((container, affectedCells));
			}

			return affectedCellsPerContainers;
		}

		private void SetDragShadow(List<(int row, int column)> affectedCells)
		{
			// The previous shading is cleared first so only the current target rectangle stays
			// painted.
			RemoveDragShadow();
			foreach (object child in Children)
			{
				if (child is not UIElement uiElement) continue;
				if (uiElement is not ExtendedGridCell cell) continue;

				int cellRow = GetRow(cell);
				int cellColumn = GetColumn(cell);

				foreach ((int row, int column) in affectedCells)
				{
					if (cellRow != row || cellColumn != column) continue;

					_shadowedCells.Add(cell);
					cell.Background = ShadowBrush;
				}
			}
		}

		private void RemoveDragShadow()
		{
			foreach (ExtendedGridCell cell in _shadowedCells)
			{
				cell.Background = Brushes.Transparent;
			}

			_shadowedCells.Clear();
		}

		private void SetHitType(Point mousePosition, ExtendedGridContainer? targetElement)
		{
			if (targetElement == null)
			{
				_mouseHitType = HitType.None;
				return;
			}

			// The hit type is derived from the pointer and the element's distance as reported by
			// GetElementDistance.
			_mouseHitType = ExtendedGridHelper.GetHitType(mousePosition, this.GetElementDistance(targetElement));
		}

		/// <summary>
		/// The adjusting flag is cleared before the drag info is nulled, because
		/// TryDisableIsCurrentlyAdjusting reads it. This also runs on every mouse up or leave
		/// without a drag; then only the unlock and the cursor reset have any effect.
		/// </summary>
		private void CompleteDragDrop()
		{
			TryDisableIsCurrentlyAdjusting();
			UnlockVisual();
			ResetMouseCursor();
			_extendedGridDragInfo = null;
			_dragInProgress = false;
		}

		private void TryDisableIsCurrentlyAdjusting()
		{
			if (_extendedGridDragInfo?.DraggedContainer.GridFrame.Visual == null) return;
			_extendedGridDragInfo.DraggedContainer.GridFrame.Visual.IsAdjusting = false;
		}

		/// <summary>
		/// isInvalid overrides the hit type with the No cursor; Cursor is assigned only when it
		/// actually changes.
		/// </summary>
		private void SetMouseCursor(bool isInvalid = false)
		{
			Cursor cursor = Cursors.Arrow;
			if (isInvalid)
			{
				cursor = Cursors.No;
			}
			else
			{
				switch (_mouseHitType)
				{
					case HitType.None:
						cursor = Cursors.Arrow;
						break;
					case HitType.Body:
						cursor = Cursors.SizeAll;
						break;
					case HitType.UL:
					case HitType.LR:
						cursor = Cursors.SizeNWSE;
						break;
					case HitType.UR:
					case HitType.LL:
						cursor = Cursors.SizeNESW;
						break;
					case HitType.T:
					case HitType.B:
						cursor = Cursors.SizeNS;
						break;
					case HitType.L:
					case HitType.R:
						cursor = Cursors.SizeWE;
						break;
				}
			}

			if (Cursor != cursor)
			{
				Cursor = cursor;
			}
		}

		private void ResetMouseCursor()
		{
			// Resetting the hit type to None makes SetMouseCursor pick the arrow cursor.
			SetHitType(new Point(), null);
			SetMouseCursor();
		}

		private List<IExtendedGridVisual> GetVisualsExcept(IExtendedGridVisual extendedGridVisual)
		{
			// OfType drops containers without a visual; with null as the exception, every existing
			// visual passes the filter, which UnlockVisual relies on to unlock them all.
			return _activeGridContainer.Select(x => x.GridFrame.Visual)
				.OfType<IExtendedGridVisual>()
				.Where(x => x != extendedGridVisual)
				.ToList();
		}

		private void LockVisual(List<IExtendedGridVisual> extendedGridVisuals)
		{
			extendedGridVisuals.ForEach(extendedGridVisual => { extendedGridVisual.IsLocked = true; });
		}

		private void UnlockVisual()
		{
			GetVisualsExcept(null).ForEach(extendedGridVisual => { extendedGridVisual.IsLocked = false; });
		}

		private bool IsDragDropValid(IExtendedGridFrame gridFrame, int targetRow, int targetColumn, int height = -1, int width = -1)
		{
			// −1 means "use the frame's current span", so a plain move checks the frame at its
			// present size.
			if (height == -1) height = gridFrame.Height;
			if (width == -1) width = gridFrame.Width;

			// The bound check runs before the more expensive overlap scan.
			if (IsDropTargetOutOfRange(targetRow, targetColumn, height, width))
			{
				return false;
			}

			if (IsDropTargetOccupied(targetRow, targetColumn, height, width, gridFrame))
			{
				return false;
			}

			return true;
		}

		private bool IsDragDropValid(IExtendedGridAttachable gridAttachable, int targetRow, int targetColumn)
		{
			// A new drop uses the item's default size and passes no frame, so every placed
			// container counts as an obstacle.
			if (IsDropTargetOutOfRange(targetRow, targetColumn, gridAttachable.DefaultHeight, gridAttachable.DefaultWidth))
			{
				return false;
			}

			if (IsDropTargetOccupied(targetRow, targetColumn, gridAttachable.DefaultHeight, gridAttachable.DefaultWidth, null))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Checks the far edges only: with 24 rows, row 20 with height 4 fits because 20 + 4 = 24,
		/// while height 5 is out of range.
		/// </summary>
		private bool IsDropTargetOutOfRange(int targetRow, int targetColumn, int height, int width)
		{
			if (targetRow + height > Rows)
			{
				return true;
			}

			if (targetColumn + width > Columns)
			{
				return true;
			}

			return false;
		}

		private bool IsDropTargetOccupied(int targetRow, int targetColumn, int height, int width, IExtendedGridFrame? gridFrame)
		{
			// A single occupied cell is enough to reject the target.
			return GetOccupiedCells(targetRow, targetColumn, height, width, gridFrame).Any();
		}
	}
}
