/*
 * A user control whose data context is the grid given to its constructor, so the control's
 * bindings read from that grid.
 */
namespace CYTEREN.UI.Controls
{
    /// <summary>
    /// Interaktionslogik für ExtendedGridCell.xaml
    /// </summary>
    public partial class ExtendedGridCell : UserControl
    {
        public ExtendedGridCell( ExtendedGrid extendedGrid )
        {
            InitializeComponent();
            this.DataContext = extendedGrid;
        }
    }
}
