using UnityEngine;

public static class TimeUtil
{
    // Methods

    // The format names its parts "{hours}", "{minutes}" and "{seconds}", e.g. "{hours}h {minutes}m".
    public static string FormatTimeHours(float seconds, string format)
    {
        int total = (int)seconds;
        return format.Replace("{hours}", (total / 3600).ToString()).Replace("{minutes}", (total / 60 % 60).ToString("00")).Replace("{seconds}", (total % 60).ToString("00"));
    }

    // "mm:ss", or "mm:ss:hh" with hundredths.
    public static string FormatTime(float seconds, bool showHundredths)
    {
        int hundredths = Mathf.RoundToInt(seconds * 100);
        string text = (hundredths / 6000).ToString("00") + ":" + (hundredths / 100 % 60).ToString("00");
        return showHundredths ? text + ":" + (hundredths % 100).ToString("00") : text;
    }
}
