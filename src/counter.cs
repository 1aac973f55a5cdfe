/*
 * Recursive evaluator for arithmetic strings with +, -, *, / and parentheses. getResult first
 * collapses the innermost parenthesised group into its numeric value. It then splits at the
 * lowest-precedence operator, trying + first, then -, then *, then /, and recurses on both sides.
 * A string made only of digits and dots is parsed as a number.
 */
using System;
using System.Text.RegularExpressions;

public class counter
{

    public counter()
    {
    
    }
    /// <summary>
    /// Only digits and dots count, so "-2" is not a number here and is handled by the minus branch
    /// as 0 - 2.
    /// </summary>
    static bool isNumber(string str)
    {

        foreach (char C in str)
        {
            if (!Char.IsDigit(C) && C != '.')
            {
                return false;
            }
        }
        return true;
    }
    public static double getResult(string str)
    {
        if (!string.IsNullOrEmpty(str) && !isNumber(str))
        {
            if (str.Contains(")"))
            {
                // The last "(" opens the innermost group, and its result is pasted back as text.
                // For example, "5-(1-3)" becomes "5--2", which the minus rule reads as 5 - (-2) =
                // 7.
                int last = str.LastIndexOf("(");
                int next = str.IndexOf(")", last);
                return getResult(str.Substring(0, last) + getResult(str.Substring(last + 1, next - last - 1))
                            + str.Substring(next + 1));
            }
            else if (str.Contains("+"))
            {
                // Splitting at the last operator makes operators of the same level
                // left-associative: "8-3-2" becomes (8-3) - 2 = 3.
                int index = str.LastIndexOf("+");
                return getResult(str.Substring(0, index)) + getResult(str.Substring(index + 1));
            }
            else if (Regex.IsMatch(str, "(?<![*/-])-"))
            {
                // The last minus that follows no other operator; one that does is the sign of a
                // negative value pasted in from parentheses, as in "3*-2".
                int index = Regex.Match(str, "(?<![*/-])-", RegexOptions.RightToLeft).Index;
                return getResult(str.Substring(0, index)) - getResult(str.Substring(index + 1));
            }
            else if (str.Contains("*"))
            {
                int index = str.LastIndexOf("*");
                return getResult(str.Substring(0, index)) * getResult(str.Substring(index + 1));
            }
            else if (str.Contains("/"))
            {
                int index = str.LastIndexOf("/");
                return getResult(str.Substring(0, index)) / getResult(str.Substring(index + 1));
            }
            else
            {
                throw new Exception("illegal operator!");
            }
        }
        // An empty side, such as the left of a leading minus, counts as 0.
        return string.IsNullOrEmpty(str) ? 0 : double.Parse(str);
    }

}
