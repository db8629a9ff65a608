/*
 * Lays out rows of one to three text parts as strings of a fixed width. WrapLines renders each row
 * and drops as many blank rows as the row count exceeds the visible count, while Format counts
 * rows by their part count and width.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

public class DisplayContent {
    public List<string[]> Lines = new List<string[]>();

    private int[] primaryOffsets, secondaryOffsets;

    public DisplayContent() : this(null, null) { }

    public DisplayContent(int[] primary, int[] secondary, params string[][] rows) {
        primaryOffsets = primary;
        secondaryOffsets = secondary;
        foreach (string[] row in rows) Lines.Add(row);
    }

    public int Format(int width, bool includeLast) {
        return Format(width, includeLast, out _);
    }

    public int Format(int width, bool includeLast, out int lineCount) {
        // Starts at the row count less one, or less two without includeLast; blank rows count it
        // down and the one that reaches zero is scored apart.
        int remaining = Lines.Count - (includeLast ? 1 : 2), length;
        lineCount = 0;
        foreach (string[] row in Lines) {
            if (remaining > 0 && (row == null || row.Length == 0)) {                    
                if (--remaining==0) {
                    length = row == null ? 0 : row.Sum(part => part.Length);
                    if (length <= width) lineCount++;
                    if (row == null || row.Length == 0 || length > width || row.Length==2) lineCount++;
                }
            } else {
                // Blank rows after the countdown ends land here too.
                if (row == null || row.Length == 0 || row.Length == 1 || row.Length == 3 || row.Sum(part => part.Length) > width) lineCount++;
            }
        }
        return lineCount;
    }

    public IEnumerable<string> WrapLines(int visibleLines, int width) {
        // With 10 rows and 7 visible, the first three blank rows are skipped; rows with text are
        // never skipped.
        int skip = Lines.Count - visibleLines;
        foreach (string[] row in Lines) {
            if (row == null || row.Length == 0) {                    
                if (skip > 0) skip--;
                else yield return "".PadLeft(width);
            } else {
                var length = row.Sum(part => part.Length);
                var builder = new StringBuilder();                    
                if (length > width) {
                    // Parts are joined with trailing spaces and cut to width, so the text that
                    // overflows is lost.
                    foreach (var part in row) builder.Append(part).Append(" ");
                    yield return builder.ToString().Substring(0, width);
                } else if (row.Length == 1) yield return row[0].PadRight(width);
                else if (row.Length == 2) {
                    // Width 10 with parts "ab" and "cd" puts six spaces between them: "ab
                    // cd".
                    builder.Append(row[0]).Append("".PadLeft(width - length)).Append(row[1]);
                    yield return builder.ToString();
                } else if (row.Length == 3) {
                    // Centers the middle part, but never over the first. Width 20 with "ab",
                    // "cdef", "g" gives left 10 - 2 = 8 and right 20 - 8 - 4 = 8.
                    var left = (width >> 1) - (row[1].Length >> 1);
                    if (left < row[0].Length) left = row[0].Length;
                    var right = width - left - row[1].Length;
                    builder.Append(row[0].PadRight(left)).Append(row[1]).Append(row[2].PadLeft(right));
                    yield return builder.ToString();
                }
            }
        }
    }

    private int ComputeWidth(int index) {
        if (index == 0) return primaryOffsets[0] - 65;
        else if (index < 7 && secondaryOffsets != null) return secondaryOffsets[index - 1];
        else return primaryOffsets[index - 6] - 65;
    }
}
