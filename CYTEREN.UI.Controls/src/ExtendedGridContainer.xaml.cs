/*
 * A user control that pairs an attachable grid element with its grid frame, and shows the frame
 * through the reactive content control. One constructor builds the frame from the element. The
 * other takes an existing frame and reads the element back from it.
 */
namespace CYTEREN.UI.Controls;

/// <summary>
/// Interaction logic for ExtendedGridContainer.xaml
/// </summary>
public partial class ExtendedGridContainer : UserControl
{
    public IExtendedGridAttachable GridAttachable { get; }
    public IExtendedGridFrame GridFrame { get; }

    public ExtendedGridContainer( IExtendedGridAttachable gridAttachable )
    {
        this.InitializeComponent();
        this.GridAttachable = gridAttachable;
        this.GridFrame = gridAttachable.CreateGridFrame();

        // The cast to object lets the null-coalescing pick between values of different types: the
        // frame's visual, or the frame itself when the visual is null.
        ContentControl.ViewModel = (object) GridFrame.Visual ?? GridFrame;
    }

    public ExtendedGridContainer( IExtendedGridFrame gridFrame )
    {
        this.InitializeComponent();
        this.GridAttachable = gridFrame.GridAttachable;
        this.GridFrame = gridFrame;

        ContentControl.ViewModel = (object) GridFrame.Visual ?? GridFrame;
    }
}
