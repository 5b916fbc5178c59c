using System;
using Avalonia;
using Avalonia.Headless;
using Avalonia.Markup.Xaml.Styling;
using Avalonia.Themes.Fluent;
using LorvaTro.Controls.Tests;

[assembly: AvaloniaTestApplication(typeof(TestApp))]

namespace LorvaTro.Controls.Tests;

/// <summary>Does an app's part: the Fluent theme and the library's resources, drawn with Skia.</summary>
public class TestApp : Application
{
    public override void Initialize()
    {
        Styles.Add(new FluentTheme());
        Resources.MergedDictionaries.Add(new ResourceInclude((Uri)null)
        {
            Source = new Uri("avares://LorvaTro.Controls/Resources.axaml")
        });
    }

    public static AppBuilder BuildAvaloniaApp() => AppBuilder.Configure<TestApp>()
        .UseSkia()
        .WithInterFont()
        .UseHeadless(new AvaloniaHeadlessPlatformOptions { UseHeadlessDrawing = false });
}
