/*
 * Static helpers for computing an age and formatting seconds as text.
 */
using System;

public class DateTimeHelper {

	/// <summary>
	/// Subtracts one while this year's birthday is still ahead; a birth month 6, day 15 checked on
	/// month 6, day 14 loses a year.
	/// </summary>
	public static int CalculateAge(string date) {
		DateTime birthDate = DateTime.Parse(date);
		int age = DateTime.Now.Year - birthDate.Year;
		if (DateTime.Now.Month < birthDate.Month || (DateTime.Now.Month == birthDate.Month && DateTime.Now.Day < birthDate.Day)) {
			age--; 
		}
		return age;
	}
   
    /// <summary>
    /// Shows only the Minutes and Seconds parts, so 3725 seconds gives 02:05.
    /// </summary>
    public static string getFormattedTimeFromSecond(double second) {
        TimeSpan span = TimeSpan.FromSeconds(second);
        string time   = string.Format("{0:D2}:{1:D2}", span.Minutes, span.Seconds);
        return time;
    }
}
