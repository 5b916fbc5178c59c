using Avalonia;

namespace LorvaTro.Controls.Example;

public static class Program
{
    public static void Main(string[] args) => AppBuilder.Configure<App>()
        .UsePlatformDetect()
        .WithInterFont()
        .StartWithClassicDesktopLifetime(args);
}
