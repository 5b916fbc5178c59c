using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace LorvaTro.Controls.GlassMorphism;

/// <summary>
/// A rounded, translucent card: a blurred copy of what lies behind it under a translucent fill, with
/// its content inside its Padding.
/// </summary>
public partial class GlassCard : UserControl
{
    public GlassCard()
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
}
