/*
 * A user control that loads its XAML layout when constructed and exposes one bool styled property,
 * IsBusy, which defaults to false and can be bound or styled.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Media.Immutable;
using Avalonia.LogicalTree;
using Avalonia.Markup.Xaml;

namespace LorvaTro.Controls;


public partial class BusyArea : UserControl
{
    public static readonly StyledProperty<bool> IsBusyProperty =
        AvaloniaProperty.Register<BusyArea, bool>(nameof(IsBusy));

    public BusyArea()
    {
        // Fills the control from its paired XAML; without this call the control has no content.
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }

    public bool IsBusy
    {
        get { return GetValue(IsBusyProperty); }
        set { SetValue(IsBusyProperty, value); }
    }
}
