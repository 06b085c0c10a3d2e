/*
 * Holds the app items shown by the list view and loads them from the catalog through the Retry
 * command, which the constructor runs once. Each load clears the previous items and error and sets
 * IsLoading while it runs. Any exception becomes ErrorMessage, which makes HasError true.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DradaVex.Services;
using DradaVex.ViewModels;

namespace DradaVex.UI.ViewModels;

public partial class AppListViewModel : ObservableObject
{
    readonly AppCatalog _catalog;

    [ObservableProperty] bool _isLoading;

    [ObservableProperty, NotifyPropertyChangedFor(nameof(HasError))]
    string? _errorMessage;

    public ObservableCollection<AppItemViewModel> Apps { get; } = [];

    public bool HasError => ErrorMessage != null;

    public AppListViewModel(AppCatalog catalog)
    {
        _catalog = catalog;
        // Through the command, so Retry stays disabled while the first load runs.
        RetryCommand.Execute(null);
    }

    [RelayCommand]
    async Task Retry()
    {
        ErrorMessage = null;
        Apps.Clear();
        IsLoading = true;
        try
        {
            foreach (var app in await _catalog.GetAppsAsync())
                Apps.Add(new AppItemViewModel(app, _catalog));
        }
        catch (Exception e)
        {
            ErrorMessage = $"Could not load apps: {e.Message}";
        }
        // Outside the try, so loading ends after success or failure alike.
        IsLoading = false;
    }
}
