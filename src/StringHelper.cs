/*
 * Turns a DateTime into the localized short month or weekday name by mapping it to a Str key and
 * asking Localizator for the text.
 */
using System;
using UnityEngine;

public class StringHelper
{
    /// <summary>
    /// DateTime.Month runs from 1 to 12, so subtracting one makes January case 0 and every date
    /// hits a case.
    /// </summary>
    public static string GetShortNameOfMounth(DateTime date)
    {
        switch (date.Month - 1)
        {
            case 0:
                // The text depends on the keys Localizator has loaded; an unknown key comes back
                // as its enum name, such as "january".
                return Localizator.GetText(Str.january);
            case 1:
                return Localizator.GetText(Str.february);
            case 2:
                return Localizator.GetText(Str.march);
            case 3:
                return Localizator.GetText(Str.april);
            case 4:
                return Localizator.GetText(Str.may);
            case 5:
                return Localizator.GetText(Str.june);
            case 6:
                return Localizator.GetText(Str.july);
            case 7:
                return Localizator.GetText(Str.august);
            case 8:
                return Localizator.GetText(Str.september);
            case 9:
                return Localizator.GetText(Str.october);
            case 10:
                return Localizator.GetText(Str.november);
            case 11:
                return Localizator.GetText(Str.december);
        }
        return string.Empty;
    }

    /// <summary>
    /// A DateTime with zero ticks, the default value, counts as no date and yields an empty string
    /// instead of "Monday", the weekday that date falls on.
    /// </summary>
    public static string GetShortNameOfWeekDay(DateTime date)
    {
        if (date.Ticks == 0)
        {
            return string.Empty;
        }
        switch (date.DayOfWeek)
        {
            case DayOfWeek.Monday:
                return Localizator.GetText(Str.monday);
            case DayOfWeek.Tuesday:
                return Localizator.GetText(Str.tuesday);
            case DayOfWeek.Wednesday:
                return Localizator.GetText(Str.wednesday);
            case DayOfWeek.Thursday:
                return Localizator.GetText(Str.thursday);
            case DayOfWeek.Friday:
                return Localizator.GetText(Str.friday);
            case DayOfWeek.Saturday:
                return Localizator.GetText(Str.saturday);
            case DayOfWeek.Sunday:
                return Localizator.GetText(Str.sunday);
        }
        return string.Empty;
    }
}
