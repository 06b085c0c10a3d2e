/*
 * Wraps one catalog app for display. Its status text and IsInstalled come from comparing the
 * installed version file with the catalog version. The Install command downloads through the
 * catalog while updating Progress and IsBusy, and the Launch command starts the app's executable
 * from its install folder.
 */
using System.Diagnostics;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DradaVex.Services;

namespace DradaVex.ViewModels;

public partial class AppItemViewModel : ObservableObject
{
    readonly AppInfo _app;
    readonly AppCatalog _catalog;

    [ObservableProperty] string _status = "";
    [ObservableProperty] double _progress;
    [ObservableProperty] bool _isBusy;
    [ObservableProperty] bool _isInstalled;

    public string Name => _app.Name;

    public AppItemViewModel(AppInfo app, AppCatalog catalog)
    {
        _app = app;
        _catalog = catalog;
        ReadStatus();
    }

    void ReadStatus()
    {
        var installed = _catalog.InstalledVersion(_app);
        IsInstalled = installed != null;
        // Exact string match only: an installed 0.9.0 against a catalog 1.0 shows an update, as
        // would any other differing string.
        Status = installed == null ? "Not installed"
            : installed == _app.Version ? "✓ Up to date"
            : "● Update available";
    }

    [RelayCommand]
    async Task Install()
    {
        IsBusy = true;
        Progress = 0;
        try
        {
            await _catalog.InstallAsync(_app, new Progress<double>(p => Progress = p));
            ReadStatus();
        }
        catch (Exception e)
        {
            Status = $"Install failed: {e.Message}";
        }
        IsBusy = false;
    }

    [RelayCommand]
    void Launch()
    {
        var folder = _catalog.Folder(_app);
        Process.Start(new ProcessStartInfo(Path.Combine(folder, _app.Exe)) { WorkingDirectory = folder });
    }
}
