using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Shapes;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Input;
using Avalonia.Media;
using Avalonia.Threading;
using Avalonia.VisualTree;
using LorvaTro.Controls.GlassMorphism;
using Xunit;

namespace LorvaTro.Controls.Tests;

public class ControlTests
{
    private static Window Show(Control content)
    {
        var window = new Window { Width = 400, Height = 700, Content = content };
        window.Show();
        window.UpdateLayout();
        return window;
    }

    // The headless render timer runs on the wall clock: let the time pass between two ticks.
    private static void Advance(int milliseconds)
    {
        AvaloniaHeadlessPlatform.ForceRenderTimerTick();
        Dispatcher.UIThread.RunJobs();
        Thread.Sleep(milliseconds);
        AvaloniaHeadlessPlatform.ForceRenderTimerTick();
        Dispatcher.UIThread.RunJobs();
    }

    private static T Find<T>(Visual root) where T : Visual =>
        root.GetVisualDescendants().OfType<T>().First();

    [AvaloniaFact]
    public void BusyArea_fades_its_content_and_shows_the_loader_while_busy()
    {
        var busyArea = new BusyArea { Content = new TextBlock { Text = "Content" }, IsBusy = true };
        Show(busyArea);
        var content = busyArea.GetVisualDescendants().OfType<ContentControl>().First(c => c.GetType() == typeof(ContentControl));
        var loader = busyArea.GetVisualDescendants().OfType<Loading>().Single(l => l.Name == "LoadingBusyArea");
        Assert.Equal(0.1, content.Opacity);
        Assert.Equal(1, loader.Opacity);

        busyArea.IsBusy = false;
        Advance(450);
        Assert.Equal(1, content.Opacity);
        Assert.Equal(0, loader.Opacity);
    }

    [AvaloniaFact]
    public void GroupBox_shows_its_header_above_a_glass_card_holding_the_content()
    {
        var content = new TextBlock { Text = "Inside" };
        var groupBox = new GroupBox { Header = "Settings", Content = content };
        Show(groupBox);
        var caption = Find<TextBlock>(groupBox);
        var card = Find<GlassCard>(groupBox);
        Assert.Equal("Settings", caption.Text);
        Assert.Contains(content, card.GetVisualDescendants());
        Assert.True(caption.TranslatePoint(new Point(0, caption.Bounds.Height), groupBox)!.Value.Y
                    <= card.TranslatePoint(default, groupBox)!.Value.Y);
    }

    [AvaloniaFact]
    public void Loading_turns_and_sweeps_an_arc_in_the_theme_colours()
    {
        var loading = new Loading();
        var white = new Loading { Classes = { "White" } };
        Show(new StackPanel { Children = { loading, white } });
        var arc = Find<Arc>(loading);
        var stops = ((RadialGradientBrush)arc.Stroke!).GradientStops.Select(s => s.Color);
        var theme = new[] { "SukiPrimaryColor", "SukiPrimaryColorGradient" }.Select(k => (Color)Application.Current!.FindResource(k)!);
        Assert.Equal(theme, stops);
        Assert.Equal(Color.Parse("#FAFAFA"), ((ISolidColorBrush)Find<Arc>(white).Stroke!).Color);

        Advance(700);
        var (turn, sweep) = (loading.RenderTransform!.Value, arc.SweepAngle);
        Advance(200);
        Assert.NotEqual(turn, loading.RenderTransform!.Value);
        Assert.NotEqual(sweep, arc.SweepAngle);
    }

    private static (Window, MobileNavigation, Control, SliverPageLong) PushSliverPage()
    {
        var first = new TextBlock { Text = "First page" };
        var navigation = new MobileNavigation { Content = first };
        var window = Show(navigation);
        // A sharp edge under the header once scrolled to 400: page background above, black below.
        var content = new StackPanel { Children = { new Border { Height = 100 }, new Border { Height = 2000, Background = Brushes.Black } } };
        var page = new SliverPageLong { Header = "Title", Content = content };
        MobileNavigation.Push(page);
        window.UpdateLayout();
        return (window, navigation, first, page);
    }

    [AvaloniaFact]
    public void SliverPageLong_collapses_its_header_over_a_blurred_copy_of_the_content()
    {
        var (window, _, _, page) = PushSliverPage();
        var scroll = Find<ScrollViewer>(page);
        var titles = page.GetVisualDescendants().OfType<TextBlock>().Where(t => t.Text == "Title").ToList();
        var (large, small) = (titles.Single(t => t.FontSize == 45), titles.Single(t => t.FontSize == 25));
        var header = (Border)large.GetVisualParent()!.GetVisualParent()!;

        scroll.Offset = new Vector(0, 90);
        window.UpdateLayout();
        Assert.Equal((280, 0.5, 0.5), (header.Bounds.Height, large.Opacity, small.Opacity));

        scroll.Offset = new Vector(0, 400);
        window.UpdateLayout();
        Assert.Equal((100, 0, 1), (header.Bounds.Height, large.Opacity, small.Opacity));

        // The edge lies 37 px down the header: blurred, a column across it holds many greys.
        AvaloniaHeadlessPlatform.ForceRenderTimerTick();
        using var frame = window.CaptureRenderedFrame()!;
        using var pixels = frame.Lock();
        var greys = Enumerable.Range(5, 90)
            .Select(y => Marshal.ReadByte(pixels.Address, y * pixels.RowBytes + 380 * 4 + 1))
            .Distinct().Count();
        Assert.True(greys > 10, $"{greys} shades of grey across the edge");
    }

    [AvaloniaFact]
    public void Back_arrow_returns_to_the_page_shown_before()
    {
        var (window, navigation, first, page) = PushSliverPage();
        var back = Find<Button>(page);
        var centre = back.TranslatePoint(new Point(back.Bounds.Width / 2, back.Bounds.Height / 2), window)!.Value;
        window.MouseDown(centre, MouseButton.Left);
        window.MouseUp(centre, MouseButton.Left);
        Assert.Same(first, navigation.Content);

        MobileNavigation.Pop();
        Assert.Same(first, navigation.Content);
    }

    [AvaloniaFact]
    public void Offset_converters_hold_their_values_within_bounds()
    {
        object Convert(Avalonia.Data.Converters.IValueConverter converter, double y) =>
            converter.Convert(new Vector(0, y), typeof(double), null, null);

        Assert.Equal(370.0, Convert(OffsetToHeightConverterLong.Instance, 0));
        Assert.Equal(100, Convert(OffsetToHeightConverterLong.Instance, 300));
        Assert.Equal(1.0, Convert(OffsetToOpacityConverterLong.Instance, 0));
        Assert.Equal(0, Convert(OffsetToOpacityConverterLong.Instance, 250));
        Assert.Equal(0.0, Convert(OffsetToInvertOpacityConverterLong.Instance, 0));
        Assert.Equal(1, Convert(OffsetToInvertOpacityConverterLong.Instance, 250));
    }
}
