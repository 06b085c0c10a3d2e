/*
 * Negates boolean binding values in both directions, so one flag can drive its opposite state;
 * anything else is handed back untouched.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;

namespace DradaVex.Converters;

public class InverseBoolConverter : IValueConverter
{
    public static readonly InverseBoolConverter Instance = new();

    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        if (value is bool b) return !b;
        // Non-boolean input, including null, passes through unchanged.
        return value;
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        if (value is bool b) return !b;
        return value;
    }
}
