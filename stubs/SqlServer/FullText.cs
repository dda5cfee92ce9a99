// Stand-in for SQL Server, used because SQL Server can't be had on this machine.
// Full-text predicate FREETEXT(column, condition) -> LIKE tests: each word of the condition that is not a
// noise word matches when the column contains it (any word may match); a run of Chinese characters counts
// as one word. A condition of noise words only fails with error 7619, as SQL Server's full-text search does.
using System.Text.RegularExpressions;

namespace SqlServerStub;

sealed partial class Session
{
    static readonly HashSet<string> NoiseWords = [.. ("a about after all also an and any are as at be because been but by can could do " +
        "for from had has have he her his how i if in into is it its just me more most my no not of on only or other our out " +
        "over she so some such than that the their them then there these they this those through to too up us very was we " +
        "were what when where which while who will with would you your").Split(' ')];

    static string FreeText(string column, string condition)
    {
        var words = Regex.Matches((condition ?? "").ToLowerInvariant(), @"[\p{L}\p{N}]+").Select(m => m.Value)
            .Where(w => !NoiseWords.Contains(w)).Distinct().ToList();
        if (words.Count == 0)
            throw new SqlErr(7619, "Execution of a full-text operation failed. A clause of the query contained only ignored words.");
        return "(" + string.Join(" OR ", words.Select(w => $"{column} LIKE '%{w.Replace("'", "''")}%'")) + ")";
    }
}
