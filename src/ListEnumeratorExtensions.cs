using System.Collections.Generic;

/// <summary>
/// Lets foreach walk a list's enumerator as it is handed out.
/// </summary>
public static class ListEnumeratorExtensions
{
    public static List<T>.Enumerator GetEnumerator<T>(this List<T>.Enumerator enumerator)
    {
        return enumerator;
    }
}
