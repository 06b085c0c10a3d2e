/*
 * Integration tests that drive the view models against a catalog server at localhost:8765 and a
 * fresh temporary install root for each test instance, plus the status converters.
 */
using Avalonia.Media;
using DradaVex.Converters;
using DradaVex.Services;
using DradaVex.UI.ViewModels;
using DradaVex.ViewModels;
using Xunit;

namespace DradaVex.Tests;

public class JobTests
{
    // The catalog stand-in that .ci/run starts.
    static readonly Uri Catalog = new("http://localhost:8765/apps.json");
    readonly string _root = Directory.CreateTempSubdirectory().FullName;

    async Task<AppListViewModel> Load(Uri address)
    {
        var list = new AppListViewModel(new AppCatalog(address, _root));
        // The constructor already started the load; awaiting the command's ExecutionTask waits for
        // that run to finish.
        await list.RetryCommand.ExecutionTask!;
        return list;
    }

    [Fact]
    public async Task Loading_lists_the_catalog_apps()
    {
        var list = await Load(Catalog);
        Assert.Equal(["Notes", "Paint"], list.Apps.Select(a => a.Name));
        Assert.All(list.Apps, a => Assert.Equal("Not installed", a.Status));
    }

    [Fact]
    public async Task An_unreachable_catalog_gives_an_error_and_no_apps()
    {
        // Port 1 is expected to refuse the connection, so GetAppsAsync throws and the error path
        // runs.
        var list = await Load(new Uri("http://localhost:1/apps.json"));
        Assert.True(list.HasError);
        Assert.NotEmpty(list.ErrorMessage!);
        Assert.Empty(list.Apps);
    }

    [Fact]
    public async Task Install_then_launch_runs_the_app()
    {
        var notes = (await Load(Catalog)).Apps[0];
        await notes.InstallCommand.ExecuteAsync(null);
        Assert.Equal("✓ Up to date", notes.Status);
        Assert.True(notes.IsInstalled);

        notes.LaunchCommand.Execute(null);
        var launched = Path.Combine(_root, "Notes", "launched.txt");
        // Launch does not wait for the process, so this polls up to 50 times at 100 ms, about five
        // seconds, for launched.txt to appear in the install folder.
        for (var i = 0; i < 50 && !File.Exists(launched); i++) await Task.Delay(100);
        Assert.True(File.Exists(launched));
    }

    [Fact]
    public async Task Another_installed_version_shows_update_available()
    {
        var folder = Directory.CreateDirectory(Path.Combine(_root, "Notes")).FullName;
        // A version file that differs from the catalog's makes the first item report an update
        // without installing anything.
        File.WriteAllText(Path.Combine(folder, ".version"), "0.9.0");
        Assert.Equal("● Update available", (await Load(Catalog)).Apps[0].Status);
    }

    [Fact]
    public async Task A_missing_package_fails_the_install()
    {
        // Built directly with a package url the server does not serve, so EnsureSuccessStatusCode
        // throws inside InstallAsync.
        var app = new AppItemViewModel(new("Gone", "1.0", "Gone.zip", "run.sh"), new(Catalog, _root));
        await app.InstallCommand.ExecuteAsync(null);
        Assert.StartsWith("Install failed:", app.Status);
        Assert.False(app.IsBusy);
    }

    [Fact]
    public void Converters_colour_the_status_and_flip_bools()
    {
        object? Colour(string status) => StatusColorConverter.Instance.Convert(status, typeof(IBrush), null, null!);
        Assert.Same(Brushes.Green, Colour("✓ Up to date"));
        Assert.Same(Brushes.Orange, Colour("● Update available"));
        // Without the leading mark, the same words fall back to gray.
        Assert.Same(Brushes.Gray, Colour("Up to date"));
        Assert.Equal(false, InverseBoolConverter.Instance.Convert(true, typeof(bool), null, null!));
    }
}
