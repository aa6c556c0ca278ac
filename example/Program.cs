/*
 * Shows the resource manager at work for the culture named by the first argument. It prints a
 * greeting, a text filled with two arguments and an absent key. It then switches CultureName and
 * prints the greeting again.
 */
namespace Example
{
    using System;
    using System.Collections.Generic;
    using ResourceMgr;


    public static class Program
    {
        #region public functions
        public static void Main(string[] args)
        {
            // Kultur aus dem ersten Argument, sonst en_GB
            String strCulture = args.Length > 0 ? args[0] : "en_GB";

            KResourceMgr objResourceMgr = new KResourceMgr("Example", strCulture);

            Console.WriteLine(objResourceMgr.fnGetResourceString("GREETING"));
            // The arguments "3" and "/tmp" fill the text's %1 and %2 in list order.
            Console.WriteLine(objResourceMgr.fnGetResourceString("FILES", new List<String> { "3", "/tmp" }));
            Console.WriteLine(objResourceMgr.fnGetResourceString("MISSING"));

            // Sprache zur Laufzeit wechseln
            objResourceMgr.CultureName = strCulture.StartsWith("de") ? "en_GB" : "de_DE";
            // After the switch, a start culture beginning with "de" prints the en_GB greeting and
            // any other prints the de_DE one.
            Console.WriteLine(objResourceMgr.fnGetResourceString("GREETING"));
        }// Main()

        #endregion
    }
}
