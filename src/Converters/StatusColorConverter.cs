/*
 * Maps a bound status text to a brush: the two exact status strings give green or orange, and
 * anything else, null included, gives gray.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;
using Avalonia.Media;

namespace DradaVex.Converters;

public class StatusColorConverter : IValueConverter
{
    public static readonly StatusColorConverter Instance = new();

    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        return value?.ToString() switch
        {
            "✓ Up to date" => Brushes.Green,
            "● Update available" => Brushes.Orange,
            _ => Brushes.Gray
        };
    }

    /// <summary>
    /// One-way only: converting back always yields null.
    /// </summary>
    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => null;
}
