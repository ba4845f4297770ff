/*
 * A templated password control. It keeps its Password in a bindable string, and a toggle lets it
 * be shown in a plain text box. Setting IsPasswordSaved writes a random placeholder into Password;
 * a non-empty password that contains this placeholder turns CanRevealPassword off. HiddenPassword
 * is a private property that forwards every change into Password. Unchecking the toggle copies the
 * reveal box text into HiddenPassword. Template parts are found in OnApplyTemplate, and Dispose
 * detaches the handlers attached there.
 */
namespace CYTEREN.UI.Controls;

[TemplatePart( Name = PartEditor, Type = typeof( PasswordBox ) )]
[TemplatePart( Name = PartEditorReveal, Type = typeof( TextBox ) )]
[TemplatePart( Name = PartToggleReveal, Type = typeof( ToggleButton ) )]
public class RevealPasswordBox : Control, IDisposable
{
    /// <summary>
    /// The first seven characters of a new GUID, made per instance. IsPasswordSaved writes this
    /// value into Password, and OnPasswordChanged looks for it.
    /// </summary>
    private readonly string           _pseudoPassword = Guid.NewGuid().ToString().Substring( 0, 7 );
    private const string              PartEditor       = "PART_Editor";
    private const string              PartEditorReveal = "PART_EditorReveal";
    private const string              PartToggleReveal = "PART_ToggleReveal";
    private       PasswordBox         Editor           { get; set; }
    private       TextBox             EditorReveal     { get; set; }
    private       ToggleButton        ToggleReveal     { get; set; }
    public static readonly DependencyProperty PasswordProperty =
        DependencyProperty.Register(
            nameof( Password ),
            typeof( string ),
            typeof( RevealPasswordBox ),
            new FrameworkPropertyMetadata(
                string.Empty,
                FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                OnPasswordChanged,
                null, false,
                UpdateSourceTrigger.PropertyChanged
            )
        );
    public string Password
    {
        get => ( string )GetValue( PasswordProperty );
        set => SetValue( PasswordProperty, value );
    }

    private static void OnPasswordChanged( DependencyObject d, DependencyPropertyChangedEventArgs e )
    {
        var rpb = ( RevealPasswordBox )d;
        rpb.OnPasswordChanged( ( string )e.NewValue );
    }

    private void OnPasswordChanged( string password )
    {
        // A null or empty password clears the reveal box, if present, and leaves CanRevealPassword
        // at its previous value.
        if( string.IsNullOrEmpty( password ) )
        {
            if( EditorReveal != null )
            {
                EditorReveal.Text = string.Empty;
            }

            return;
        }

        // While Password still holds the placeholder, reveal stays blocked. Once a new password
        // without it is entered, reveal is allowed again.
        CanRevealPassword = !string.IsNullOrEmpty( password ) && !password.Contains( _pseudoPassword );
    }

    public static readonly DependencyProperty IsPasswordSavedProperty =
        DependencyProperty.Register(
            nameof( IsPasswordSaved ),
            typeof( bool ),
            typeof( RevealPasswordBox ),
            new FrameworkPropertyMetadata( false, OnIsPasswordSavedChanged )
        );
    public bool IsPasswordSaved
    {
        get => ( bool )GetValue( IsPasswordSavedProperty );
        set => SetValue( IsPasswordSavedProperty, value );
    }

    private static void OnIsPasswordSavedChanged( DependencyObject d, DependencyPropertyChangedEventArgs e )
    {
        var rpb = ( RevealPasswordBox )d;
        rpb.OnIsPasswordSavedChanged( ( bool )e.NewValue );
    }

    private void OnIsPasswordSavedChanged( bool isPasswordSaved )
    {
        // HiddenPassword is assigned first, and its callback forwards the value into Password. The
        // direct Password assignment still applies when HiddenPassword already held that value and
        // so raised no change. Clearing the flag empties both.
        this.Password = this.HiddenPassword = isPasswordSaved ? _pseudoPassword : string.Empty;
    }

    /// <summary>
    /// Registered privately. It only pushes values into Password, for example the reveal box text
    /// when the toggle is unchecked.
    /// </summary>
    private static readonly DependencyProperty HiddenPasswordProperty =
        DependencyProperty.Register(
            nameof( HiddenPassword ),
            typeof( string ),
            typeof( RevealPasswordBox ),
            new FrameworkPropertyMetadata(
                string.Empty,
                FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                OnHiddenPasswordChanged,
                null, false,
                UpdateSourceTrigger.PropertyChanged
            )
        );
    private string HiddenPassword
    {
        get => ( string )GetValue( HiddenPasswordProperty );
        set => SetValue( HiddenPasswordProperty, value );
    }

    private static void OnHiddenPasswordChanged( DependencyObject d, DependencyPropertyChangedEventArgs e )
    {
        var rpb = ( RevealPasswordBox )d;
        rpb.OnHiddenPasswordChanged( ( string )e.NewValue );
    }

    private void OnHiddenPasswordChanged( string hiddenPassword )
    {
        this.Password = hiddenPassword;
    }

    /// <summary>
    /// Read-only registration: only this class can set it, through the key. Templates and bindings
    /// read it through CanRevealPasswordProperty.
    /// </summary>
    private static readonly DependencyPropertyKey CanRevealPasswordPropertyKey =
        DependencyProperty.RegisterReadOnly(
            nameof( CanRevealPassword ),
            typeof( bool ), typeof( RevealPasswordBox ),
            new FrameworkPropertyMetadata( false ) );
    public static readonly DependencyProperty CanRevealPasswordProperty = CanRevealPasswordPropertyKey.DependencyProperty;
    private bool CanRevealPassword
    {
        get => ( bool )GetValue( CanRevealPasswordProperty );
        set => SetValue( CanRevealPasswordPropertyKey, value );
    }

    static RevealPasswordBox()
    {
        DefaultStyleKeyProperty.OverrideMetadata( typeof( RevealPasswordBox ),
            new FrameworkPropertyMetadata( typeof( RevealPasswordBox ) ) );
    }

    /// <summary>
    /// Parts are looked up after the base template is applied. A missing part stays null and its
    /// wiring is skipped.
    /// </summary>
    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();

        CreateEditor();
        CreateEditorReveal();
        CreateRevealToggle();
    }

    private void CreateEditor()
    {
        // The as cast gives null when the part is missing or of another type, and then no handlers
        // are attached.
        Editor = this.Template.FindName( PartEditor, this ) as PasswordBox;

        if( Editor == null )
        {
            return;
        }

        Editor.GotMouseCapture += OnEditorGotMouseCapture;
        Editor.LostMouseCapture += OnEditorLostMouseCapture;
        Editor.GotKeyboardFocus += OnEditorGotKeyboardFocus;
    }

    private void CreateEditorReveal()
    {
        this.EditorReveal = this.Template.FindName( PartEditorReveal, this ) as TextBox;
    }

    private void CreateRevealToggle()
    {
        ToggleReveal = this.Template.FindName( PartToggleReveal, this ) as ToggleButton;

        if( ToggleReveal == null )
        {
            return;
        }

        ToggleReveal.Unchecked += OnToggleRevealUnchecked;
    }

    /// <summary>
    /// All three editor handlers select the whole text, so typing after a click or focus overwrites
    /// what is there, including a placeholder.
    /// </summary>
    private void OnEditorGotMouseCapture( object sender, MouseEventArgs e )
    {
        Editor.SelectAll();
    }

    private void OnEditorLostMouseCapture( object sender, MouseEventArgs e )
    {
        Editor.SelectAll();
    }

    private void OnEditorGotKeyboardFocus( object sender, KeyboardFocusChangedEventArgs e )
    {
        Editor.SelectAll();
    }

    /// <summary>
    /// Only unchecking is handled. Text edited in the reveal box reaches Password through
    /// HiddenPassword when the box is hidden again.
    /// </summary>
    private void OnToggleRevealUnchecked( object sender, RoutedEventArgs e )
    {
        if( this.EditorReveal != null )
        {
            this.HiddenPassword = this.EditorReveal.Text;
        }
    }

    /// <summary>
    /// Unsubscribes from whichever parts were found and skips any that are null.
    /// </summary>
    public void Dispose()
    {
        if( Editor != null )
        {
            Editor.GotMouseCapture -= OnEditorGotMouseCapture;
            Editor.LostMouseCapture -= OnEditorLostMouseCapture;
            Editor.GotKeyboardFocus -= OnEditorGotKeyboardFocus;
        }

        if( ToggleReveal != null )
        {
            ToggleReveal.Unchecked -= OnToggleRevealUnchecked;
        }

        GC.SuppressFinalize( this );
    }
}
