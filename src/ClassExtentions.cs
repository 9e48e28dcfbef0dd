using System.Collections.Generic;

public static class ClassExtentions
{
    /// <summary>
    /// The item after item, wrapping from the last to the first; an item not in the list gives the
    /// first.
    /// </summary>
    public static T NextOf<T>(this List<T> list, T item)
    {
        return list[(list.IndexOf(item) + 1) % list.Count];
    }
}
