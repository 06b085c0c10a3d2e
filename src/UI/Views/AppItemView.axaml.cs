/*
 * Code-behind for a user control that only loads its markup.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace DradaVex.UI.Views;

public partial class AppItemView : UserControl
{
    public AppItemView()
    {
        InitializeComponent();
    }
}
