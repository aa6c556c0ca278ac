/*
 * Wraps a file-based .NET ResourceManager that reads resource files named from the application
 * name and a culture name in a resource directory, and returns looked-up strings. The constructor
 * and the CultureName setter both call fnUpdateCulture, which rebuilds the shared manager and
 * switches to the en_GB file when a test lookup throws. Two lookup overloads use that manager: one
 * fills numbered %n placeholders and yields an empty string on any exception, the other returns
 * the key itself when the lookup fails or comes back null or empty.
 */
namespace ResourceMgr
{
    using System;
    using System.Collections.Generic;


    public class KResourceMgr
    {
        #region private variables
        private string m_strApplicationName = "";               // Name der Applikation

        /// <summary>
        /// May be rewritten by fnUpdateCulture, so any value starting with "de-" reads back as
        /// "de_DE".
        /// </summary>
        private string m_strCultureName;                        // Kultur
        private string m_strResourceDir = "Resources";          // Resource - Ordner

        System.Resources.ResourceManager m_objResourceMgr;      // Resourcen - Manager
        #endregion

        #region Properties
        public string CultureName
        {
            get { return m_strCultureName; }
            // Setting rebuilds the manager at once, so later lookups use the new culture's file.
            set
            {
                m_strCultureName = value;
                fnUpdateCulture();
            }
        }
        #endregion

        #region constructor
        /// <summary>
        /// Only an empty or all-whitespace culture name becomes en_GB; a null one throws from Trim
        /// and the exception is rethrown.
        /// </summary>
        public KResourceMgr(string strApplicationName, string strCultureName="en_GB", string strDir="Resources")
        {
            // Application's Name
            m_strApplicationName = strApplicationName;
            try
            {

                try
                {
                    // Culture
                    if ("" != strCultureName.Trim())
                    {
                        m_strCultureName = strCultureName;
                    }
                    else
                    {
                        m_strCultureName = "en_GB";
                    }// if ("" != strCultureName.Trim())...else


                    // Resource Verzeichnis
                    m_strResourceDir = strDir;


                    // Resource Manager
                    fnUpdateCulture();
                }
                catch (Exception)
                {
                    throw;
                }// try ... catch
            }
            finally
            {
                // NOP
            }// try ... finally

        }// KResourceMgr() ctor

        #endregion

        #region private functions

        /// <summary>
        /// Builds the base name "&lt;application&gt;.&lt;culture&gt;" with hyphens turned into
        /// underscores, e.g. "App" with "en-US" gives "App.en_US".
        /// </summary>
        private void fnUpdateCulture()
        {
            // Name der Resource - Datei
            String strApplication;

            if (null != m_objResourceMgr)
            {
                m_objResourceMgr = null;
            }// if (null != m_objResourceMgr)

            // Every German variant is folded into one file, e.g. "de-AT" gives "App.de_DE".
            if (m_strCultureName.StartsWith("de-", StringComparison.OrdinalIgnoreCase))
            {
                m_strCultureName = "de_DE";
            }


            // Applikationsname + Kultur
            strApplication = m_strApplicationName + "." + m_strCultureName;
            strApplication = strApplication.Replace("-", "_");

            try
            {
                m_objResourceMgr = System.Resources.ResourceManager.CreateFileBasedResourceManager(strApplication,
                                                                                                    m_strResourceDir,
                                                                                                    null);
                // The probe result is discarded; it only makes a failure to load the file throw
                // here instead of in a later lookup.
                m_objResourceMgr.GetString("VERIFY");

            }
            catch
            {
                // en Applikationsmanager verwenden
                strApplication = m_strApplicationName + ".en_GB";
                // This manager uses the fixed "Resources" directory rather than m_strResourceDir
                // and is not probed, while m_strCultureName keeps the requested value.
                m_objResourceMgr = System.Resources.ResourceManager.CreateFileBasedResourceManager(strApplication,
                                                                                                    "Resources",
                                                                                                    null);
            }
        }// fnUpdateCulture()


        #endregion

        #region public functions
        /// <summary>
        /// Example: a resource "%1 of %2" with ["3", "5"] gives "3 of 5"; a placeholder with no
        /// matching argument stays unchanged.
        /// </summary>
        public String fnGetResourceString(String strKey, List<String> lstArguments)
        {
            // Vorbelegung für Rückgabe
            String strResult = "";

            try
            {
                strResult = m_objResourceMgr.GetString(strKey);

                // Argumente einsetzen
                if (null != lstArguments && lstArguments.Count > 0)
                {
                    // The placeholders are replaced from the last to the first, so "%10" is
                    // replaced before "%1" can change its start.
                    for (int i = lstArguments.Count - 1; i >= 0; i--)
                    {
                        // Nach %1, %2, ... ersetzen
                        strResult = strResult.Replace("%" + (i + 1), lstArguments[i]);
                    }// for
                }// if (null != lstArguments)
            }
            catch (Exception)
            {
                // This also covers a missing key when arguments are given, since Replace is then
                // called on a null result.
                strResult = "";
            }// try ... catch

            return strResult;
        }// String fnGetResourceString(...)

        /// <summary>
        /// Unlike the other overload, this one returns the key itself as the visible fallback text.
        /// </summary>
        public String fnGetResourceString(String strKey)
        {
            // Vorbelegung für Rückgabe
            String strResult = "";

            try
            {
                try
                {
                    strResult = m_objResourceMgr.GetString(strKey);
                }
                catch
                {
                    strResult = strKey;
                }
            }
            finally
            {
                // NOP
            }// try ... finally

            // A key absent from the file gives null here without throwing, so it also falls back
            // to the key.
            if (null == strResult)
            {
                strResult = strKey;
            }

            if ("" == strResult)
            {
                strResult = strKey;
            }

            return strResult;
        }// String fnGetResourceString(...)

        #endregion
    }
}
