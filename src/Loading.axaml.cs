using Avalonia;
using Avalonia.Collections;
using Avalonia.Controls;
using Avalonia.Controls.Shapes;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.Templates;
using Avalonia.Media;
using Avalonia.Styling;
using System.Reactive;
using ReactiveUI;
using Avalonia.Layout;

namespace LorvaTro.Controls
{
    public class Loading : UserControl
    {
        public Loading()
        {
            this.InitializeComponent();
        }
        void InitializeComponent() => AvaloniaXamlLoader.Load(this);
    }
}
