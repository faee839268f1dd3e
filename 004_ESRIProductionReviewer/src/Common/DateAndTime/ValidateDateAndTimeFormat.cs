using System;

using System.Text.RegularExpressions;

namespace ESRI.Production.Reviewer.Common.DateAndTime
{
  /// <summary>
  /// Parses start times and repeat intervals with shared compiled regexes. Year, Month, Day, Hour,
  /// Minute and AmOrPm read the groups of the last successful Init call; each returns 0 or an empty
  /// value when nothing matched.
  /// </summary>
  public class ValidateDateAndTimeFormat : DisposableObject
  {
    // this regular expression pulls out the elements of the date and time that are of interest
    // to us so we can init a dateandtime. We allow for the "now" keyword for the date time, and
    // for it to be optional on everything except the year.
    // This special expression can be used together with an other time that may be required 
    // by anything that makes use of it

    // common symbols - make it easier to read and manipulate
    private static Regex pRegexValidDateAndTime = null;
    private static Regex pRegexValidInterval = null;
    private Match mpCurrentMatch = null;
    private static object sync = new object();
    private static readonly string ValidDateWithTime;

    private static readonly string ValidInterval;      // may have a time, or the letter 'd' for daily
    
    // the string that was actually matched and used.
    private string mMatchedString = "";

    static ValidateDateAndTimeFormat()
    {
      // With IgnorePatternWhitespace the spaces inside the pattern are ignored, so "a | b" means
      // a|b. Real input spaces are matched only by \s. The pattern is not anchored, so IsMatch
      // also succeeds on text that merely contains a valid date.
      ValidDateWithTime =
        @"(?<DateWithTime>" + // --> begin DateWithTime
							"(?<Date>" +   // --> begin Date
								"(?<Month>" +  // --> begin Month
									@"(0[1-9]|1[012]) | [1-9]" +	
                    // 01-12 or 1 - 9
								")" +	 // <-- end Month
								@"[- /.]" +
								"(?<Day>" +  // --> begin Day
									@"(0[1-9]|[12]\d|3[01]) | [1-9]" +	
                // 01-31 or 1-9
								")" +	// --> end Day
								@" [- /.]" +
								"(?<Year>" +	// --> begin Year
									@"(200)[789] | (20)[1-9]\d | 0[789] | 1\d" +
                // 200[7-9], 20[1-9]\d, 0[7-9] or 1\d
									// 2007-2099, then 07-19
								")" + // <-- end Year
							")" +	// <-- end Date
							@"(\s" +	// begin Time
								"(?<Time>" +  // --> begin Time
									"(?<Hour>" +	// --> begin Hour
										@"0\d" + @" | 1\d" + @" | 2[0-4] | \d" +
                    // 0\d or 1\d or 2[0-4] or 0-9
									")" + // <-- end Hour
									@" :" +
									"(?<Minute>" +  // --> begin Minute
										@"[0-5]\d" + 
                    // 00 - 59
									")" +	// <-- end Minute
									@" \s?" +		// optional space
									@"(?<Am_or_Pm>" +	// --> begin Am_or_Pm
										"am" +	  // am
										"|" +		// Or
										"pm" +	  // pm
									")?" + // <-- end Am_or_Pm
								")" + // <-- end Time
							")?" +	// <-- end Time
						")" +	// <-- end DateWithTime

						"|(?<Now>" +	// --> begin Now
						@"\bnow"
						+ ")";	// <-- end Now
           
      // An interval is either "h:mm" with hour 0–24, or a single letter d, w or m standing alone
      // as a word, matched case-insensitively.
      ValidInterval =
        @"(?<Time>" + // --> begin Time
          @"(?<Hour>" +	// --> begin Hour
            @"0\d" + @" | 1\d" + @" | 2[0-4] | \d" +
            // 0\d or 1\d or 2[0-4] or 0-9
          ")" + // <-- end Hour
          @" :" +
          "(?<Minute>" +  // --> begin Minute
            @"[0-5]\d" + 
            // 00 - 59
          ")" +	// <-- end Minute
        ")" + // <-- end Time
					@"|(?<ByDay>" +	// --> begin ByDay
             @"\b[dwm]\b" +
          ")";
      // they must specify the characters for daily, weekly, or monthly
          // d    specifies the letter D, as a word on its own
                           // w    specifies the letter W, as a word on its own
                 // m    specifies the letter M, as a word on its own
      pRegexValidDateAndTime = new Regex(
        ValidDateWithTime, RegexOptions.CultureInvariant
        | RegexOptions.Compiled 
        | RegexOptions.IgnoreCase
        | RegexOptions.IgnorePatternWhitespace);
      pRegexValidInterval = new Regex(
        ValidInterval, RegexOptions.CultureInvariant
        | RegexOptions.Compiled 
        | RegexOptions.IgnoreCase
        | RegexOptions.IgnorePatternWhitespace);
    }
    public ValidateDateAndTimeFormat()
    {
      mMatchedString = "";
    }

    static public bool IsValidDate(string dateAndTime)
    {
      bool bRet;
      // IsMatch is called within the lock; Init* takes the same lock again from the same thread,
      // which Monitor allows because it is reentrant.
      lock ( sync)
      {
        bRet = pRegexValidDateAndTime.IsMatch(dateAndTime);
      }
      return bRet;
    }
  
    static public bool IsValidInterval(string interval)
    {
      bool bRet;
      lock ( sync)
      {
            bRet = pRegexValidInterval.IsMatch(interval);
      }
      return bRet;
     }

    public bool InitForDateAndTime(string dateAndTime)
    {
      mpCurrentMatch = null;
      mMatchedString = "";

      lock ( sync)
      {
        if ( ! IsValidDate(dateAndTime) )
        return false;
        mpCurrentMatch= pRegexValidDateAndTime.Match(dateAndTime);
        if (mpCurrentMatch.Success)
          mMatchedString = mpCurrentMatch.Value;
      }
      return mpCurrentMatch.Success;
    }

    public bool InitForInterval(string interval)
    {
      mpCurrentMatch = null;
      mMatchedString = "";
      lock ( sync)
      {
        if ( ! IsValidInterval(interval) )
              return false;
        mpCurrentMatch= pRegexValidInterval.Match(interval);
        if (mpCurrentMatch.Success)
          mMatchedString = mpCurrentMatch.Value;
      }
      return mpCurrentMatch.Success;
    }

    public string MatchedString
    {
      get { return mMatchedString; }
    }
    #region Public Properties for the Date and Time chunks
    
    public int Year
      {
      get
      {
        if  ( (mpCurrentMatch == null) || (!mpCurrentMatch.Success))
          return 0;
          string sYear =  mpCurrentMatch.Groups["Year"].Value;
          if (sYear.Length == 0)
          return 0;
          // Two-digit years are taken as 20xx, so "09" gives 2009.
          if  (sYear.Length == 2 )
            sYear = "20" + sYear;

          return int.Parse(sYear);
        }
    }

    public int Month
    {
      get
      {
        if  ( (mpCurrentMatch == null) || (!mpCurrentMatch.Success))
          return 0;

        string sMonth =  mpCurrentMatch.Groups["Month"].Value;
        if (sMonth.Length == 0)
          return 0;
        
        return int.Parse(sMonth);
      }
    }

    public int Day
    {
      get
      {
        if  ( (mpCurrentMatch == null) || (!mpCurrentMatch.Success))
          return 0;

        string sDay =  mpCurrentMatch.Groups["Day"].Value;
        if (sDay.Length == 0)
          return 0;

         return int.Parse(sDay);
      }
    }

    public bool HasTime
    {	
      // in case just the date was specified
      get
      {
        if  ( (mpCurrentMatch == null) || (!mpCurrentMatch.Success))
          return false;
        else
              return ( mpCurrentMatch.Groups["Time"].Value.Length > 0);
      }
    }

    public int Hour
    {
      get
      {
        if  ( (mpCurrentMatch == null) || (!mpCurrentMatch.Success))
          return 0;

        string sHour =  mpCurrentMatch.Groups["Hour"].Value;
        if (sHour.Length == 0)
          return 0;
        return int.Parse(sHour);
      }
    }

    /// <summary>
    /// Gives 0 for hour 0; otherwise applies am/pm, so 3 pm gives 15 and 12 am gives 0.
    /// </summary>
    public int Hour24
    {
      get
      {
        int nHour = Hour;
        if ( nHour == 0 )
          return nHour;

        if ( AmOrPm.Length == 0 )
          return nHour;          // in 24 hours format already

        if ( (nHour < 12) && (AmOrPm.ToLower().CompareTo("pm") == 0) )
          return nHour + 12;

        if ( (nHour < 12) && (AmOrPm.ToLower().CompareTo("am") == 0) )
          return nHour ;

        // midnight
        if ( (nHour == 12) && (AmOrPm.ToLower().CompareTo("am") == 0) )
          return 0 ;    
        
        return nHour;
      }
    }

    public int Minute
    {
      get
      {
        if  ( (mpCurrentMatch == null) || (!mpCurrentMatch.Success))
          return 0;
        string sMinute =  mpCurrentMatch.Groups["Minute"].Value; 
        if (sMinute.Length == 0)
          return 0;
        return int.Parse(sMinute);
      }
    }
    public string AmOrPm
    {
      get
      {
        if  ( (mpCurrentMatch == null) || (!mpCurrentMatch.Success))
          return "";
          else
        return mpCurrentMatch.Groups["Am_or_Pm"].Value;
      }
    }
    public bool Daily
    {
      get
      {
        if  ( (mpCurrentMatch == null) || (!mpCurrentMatch.Success))
          return false;
        // make sure it is as specified,
        string sByDay = mpCurrentMatch.Groups["ByDay"].Value;
        return ( (sByDay.Length == 1) && (sByDay.ToLower() == "d"));
      }
    }
    
    public bool Weekly
    {
      get
      {
        if  ( (mpCurrentMatch == null) || (!mpCurrentMatch.Success))
          return false;
        // make sure it is as specified,
        string sByDay = mpCurrentMatch.Groups["ByDay"].Value;
        return ( (sByDay.Length == 1) && (sByDay.ToLower() == "w"));
      }
    }
    
    public bool Monthly
    {
      get
      {
        if  ( (mpCurrentMatch == null) || (!mpCurrentMatch.Success))
          return false;
        // make sure it is as specified,
        string sByDay = mpCurrentMatch.Groups["ByDay"].Value;
        return ( (sByDay.Length == 1) && (sByDay.ToLower() == "m"));
      }
    }
    public bool UseNow
    {
      get        
      { 
        if  ( (mpCurrentMatch == null) || (!mpCurrentMatch.Success))
          return false;

        string sNow = mpCurrentMatch.Groups["Now"].Value;
        // The Now group is either empty or exactly "now", so its length decides the check.
        return ( sNow.Length == 3);
      }
    }

    #endregion

    protected override void Dispose(bool disposing)
    {
      if (!(this.mbIsDisposed))
      {
        if (disposing)
        {
              if (mpCurrentMatch != null)
              {
                mpCurrentMatch = null;
              }
        }
      }
      base.Dispose(disposing);
    }
  }
}
