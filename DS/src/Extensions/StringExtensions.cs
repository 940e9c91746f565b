namespace DS.Extensions
{
  public static  class StringExtensions
    {
      /// <summary>
      /// Cuts only when longer than length + 1, so the dots never replace a single character: with
      /// length 8, 10 chars become 8 plus "...", and 9 stay as is.
      /// </summary>
      public static string SafeSubString(this string str, int length)
      {
          if (str.Length > length + 1)
              return str.Substring(0, length) + "...";
          else
              return str;
      }
    }
}
