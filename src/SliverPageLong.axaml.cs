/*
 * Builds a page control with a bindable Header text and a back handler, plus three converters that
 * map a scroll offset to a header height and to two opposing opacities. Each converter reads only
 * the Y part of its input, which must be a Vector or the cast throws. None of them converts back.
 */
using Avalonia.Controls;
using Avalonia;
using Avalonia.Interactivity;
using System;
using System.Globalization;
using Avalonia.Data.Converters;
using Avalonia.Markup.Xaml;

namespace LorvaTro.Controls;

public partial class SliverPageLong : UserControl
{
    public SliverPageLong()
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }

    /// <summary>
    /// The property's default value is the literal text "Header" until a binding or setter replaces
    /// it.
    /// </summary>
    public static readonly StyledProperty<string> HeaderProperty =
        AvaloniaProperty.Register<SliverPageLong, string>("Header", "Header");

    public string Header
    {
        get => GetValue(HeaderProperty);
        set => SetValue(HeaderProperty, value);
    }
    
    private void GoBack(object sender, RoutedEventArgs e)
    {
        // Ignores sender and arguments and leaves the navigation to MobileNavigation.Pop.
        MobileNavigation.Pop();
    }
}

public class OffsetToHeightConverterLong : IValueConverter
{
    public static readonly OffsetToHeightConverterLong Instance = new();

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var offsetY = ((Vector)value).Y;
    
        // 370 is the initial height, 100 is the minimum height during scroll
        var newHeight = 370 - offsetY;
    
        // Offset 120 gives 250 and offset 300 gives 70, which is held at 100. The clamped result
        // is a boxed int, while other results are doubles. A negative offset yields more than 370,
        // since there is no upper limit.
        return (newHeight < 100) ? (object)100 : newHeight;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}

public class OffsetToOpacityConverterLong : IValueConverter
{
    public static readonly OffsetToOpacityConverterLong Instance = new();

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var offsetY = ((Vector)value).Y;
    
        // 0px is 100%, 180px is 0%
        var newOpacity = (180 - offsetY) / 180;

        // Offset 90 gives 0.5, and offset 240 gives about -0.33, which is held at 0. A negative
        // offset gives more than 1.
        return (newOpacity < 0) ? (object)0 : newOpacity;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}

public class OffsetToInvertOpacityConverterLong : IValueConverter
{
    public static readonly OffsetToInvertOpacityConverterLong Instance = new();

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var offsetY = ((Vector)value).Y;

        // 0px is 0%, 180px is 100%
        var newOpacity = offsetY / 180;

        // Offset 90 gives 0.5. Past 180 the result passes 1, so it is held at 1.
        return (newOpacity > 1) ? (object)1 : newOpacity;
    }

    /// <summary>
    /// Throws on every call, so bindings that use this converter must stay one-way.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
