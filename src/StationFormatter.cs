/*
 * Formats a float with culture-dependent group separators, e.g. 1234567 becomes 1,234,567.
 */
using UnityEngine;

public class StationFormatter : MonoBehaviour
{
    public static string FormatNumber(float value, string endFormat = "###")
    {
        string format = "###,###," + endFormat;

        return value.ToString(format);
    }
}
