/*
 * A user control that loads its XAML layout when constructed and exposes two string styled
 * properties: Header and Text.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;

namespace LorvaTro.Controls;


public partial class GroupBox : UserControl
{
    /// <summary>
    /// Until it is set or bound, Header shows the literal text "Header".
    /// </summary>
    public static readonly StyledProperty<string> HeaderProperty =
        AvaloniaProperty.Register<GroupBox, string>(nameof(Header), "Header");
        
        /// <summary>
        /// AddOwner reuses TextBlock's Text property rather than registering a new one; the new
        /// metadata makes bindings two-way by default and turns on data validation for this
        /// control.
        /// </summary>
        public static readonly StyledProperty<string> TextProperty =
        TextBlock.TextProperty.AddOwner<GroupBox>(new(defaultBindingMode: BindingMode.TwoWay, enableDataValidation: true)
        );
    public GroupBox()
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
    
    public string Header
    {
        get { return GetValue(HeaderProperty); }
        set { SetValue(HeaderProperty, value); }
    }

    public string Text
    {
        get => GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }
}
