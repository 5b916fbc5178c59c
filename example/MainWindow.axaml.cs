using Avalonia.Controls;
using Avalonia.Interactivity;

namespace LorvaTro.Controls.Example;

public partial class MainWindow : Window
{
    public MainWindow()
    {
        InitializeComponent();
    }

    private void OpenPage(object sender, RoutedEventArgs e)
    {
        var items = new StackPanel { Spacing = 12 };
        for (var i = 1; i <= 40; i++)
            items.Children.Add(new TextBlock { Text = $"Line {i} of the page's content", FontSize = 18 });
        MobileNavigation.Push(new SliverPageLong { Header = "Details", Content = items });
    }
}
