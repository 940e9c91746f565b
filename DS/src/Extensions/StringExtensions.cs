namespace DS.Extensions
{
  public static  class StringExtensions
    {
      /// <summary>
      /// Cuts only when longer than lenght + 1, so the dots never replace a single character: with
      /// lenght 8, 10 chars become 8 plus "...", and 9 stay as is.
      /// </summary>
      public static string SafeSubString(this string str, int lenght)
      {
          if (str.Length > lenght + 1)
              return str.Substring(0, lenght) + "...";
          else
              return str;
      }
    }
}
