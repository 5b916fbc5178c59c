using System.CodeDom.Compiler;
using Avalonia;
using Avalonia.Collections;
using Avalonia.Controls;
using Avalonia.Controls.Shapes;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.Templates;
using Avalonia.Media;
using Avalonia.Styling;
using System.Diagnostics.CodeAnalysis;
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

        [GeneratedCode("Avalonia.Generators.NameGenerator.InitializeComponentCodeGenerator", "11.2.0.0")]
        [ExcludeFromCodeCoverage]
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
            {
                AvaloniaXamlLoader.Load(this);
            }
        }
    }
}
