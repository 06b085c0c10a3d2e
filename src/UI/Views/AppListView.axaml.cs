/*
 * Avalonia user control whose constructor loads its layout from XAML markup.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace DradaVex.UI.Views;

public partial class AppListView : UserControl
{
    public AppListView()
    {
        // Builds the controls defined in markup, so this must run first.
        InitializeComponent();
    }
}
