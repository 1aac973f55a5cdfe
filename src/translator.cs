/*
 * Converts a zero-based count into a Chinese numeral from one to ten.
 */
using UnityEngine;


public static class translator
{

    public static string Translatetoch(int q)
    {
        // Adds one first, so 0 gives 一 and 9 gives 十; anything outside 0–9 gives an empty string.
        ++q;
        string output = string.Empty;
        if (q == 1) return "一";
        if (q == 2) return "二";
        if (q == 3) return "三";
        if (q == 4) return "四";
        if (q == 5) return "五";
        if (q == 6) return "六";
        if (q == 7) return "七";
        if (q == 8) return "八";
        if (q == 9) return "九";
        if (q == 10) return "十";
        return output;
    }

}
