/*
 * Starts the application: builds one AppCatalog and, under a classic desktop lifetime, opens a
 * single window whose content is the app list view bound to a list view model over that catalog.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Markup.Xaml;
using DradaVex.Services;
using DradaVex.UI.ViewModels;
using DradaVex.UI.Views;

namespace DradaVex;

public partial class App : Application
{
    public override void Initialize() => AvaloniaXamlLoader.Load(this);

    public override void OnFrameworkInitializationCompleted()
    {
        // An unset DRADAVEX_CATALOG falls back to the local catalog address; any value that is set
        // must parse as an absolute Uri, or the Uri constructor below throws.
        var address = Environment.GetEnvironmentVariable("DRADAVEX_CATALOG") ?? "http://localhost:8765/apps.json";
        // Create: on Linux the folder path is empty while ~/.local/share does not exist yet.
        var appData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
        var catalog = new AppCatalog(new Uri(address), Path.Combine(appData, "DradaVex"));

        if (ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
            desktop.MainWindow = new Window
            {
                Title = "DradaVex",
                Content = new AppListView { DataContext = new AppListViewModel(catalog) }
            };
        base.OnFrameworkInitializationCompleted();
    }
}
