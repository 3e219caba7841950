/// <summary>
/// Appends an English ordinal suffix. When the last two digits are 11 to 13 the suffix is th, so
/// 112 gives 112th; otherwise the last digit decides, so 21 gives 21st and 103 gives 103rd.
/// </summary>
public static class NumberUtil
{
    // Methods

    public static string AddOrdinal(int number)
    {
        if (number % 100 >= 11 && number % 100 <= 13)
        {
            return number + "th";
        }
        switch (number % 10)
        {
            case 1: return number + "st";
            case 2: return number + "nd";
            case 3: return number + "rd";
            default: return number + "th";
        }
    }
}
