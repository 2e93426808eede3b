/*
 * Wraps the Groove SOAP clients. It tells whether a GROOVE process exists, reads accounts, and
 * lists or exports a workspace through a GrooveSpaces client aimed at GrooveValue.GrooveHost plus
 * a service URI. Every call carries GrooveValue.GrooveRequestKey in its request header.
 */
using System;
using System.Diagnostics;
using GWSArchiver.GrooveAccounts;

namespace GWSArchiver
{
    class GrooveAPIs
    {
        /*  Grooveが起動しているかどうか  **/
        public static bool IsGrooveRun()
        {
            // Returns true as soon as one process named GROOVE exists; it does not check that the
            // web services answer.
            return Process.GetProcessesByName("GROOVE").Length >= 1;
        }

        /*  Grooveのアカウント・ワークスペースを得る  **/
        public static class GrooveElements
        {
            /*  アカウント（アイデンティティを含む）の一覧を得る  **/
            public static Account2[] getAccounts()
            {
                GrooveAccounts.GrooveAccounts accounts = new GrooveAccounts.GrooveAccounts();
                // Replaces the URL that the generated constructor reads from settings.
                accounts.Url = GrooveValue.GrooveHost + "/GWS/Groove/2.0/Accounts/";
                accounts.GrooveRequestHeaderValue = new GrooveAccounts.GrooveRequestHeader();
                accounts.GrooveRequestHeaderValue.GrooveRequestKey = GrooveValue.GrooveRequestKey;
                return accounts.Read2();
            }

            /*  アイデンティティのワークスペースの一覧を得る  **/
            public static GrooveSpaces.Space[] getSpaces(string identityURL, string spacesURI)
            {
                return getSpacesService(identityURL, spacesURI).Read("");
            }
        }

        /*  GrooveSpacesサービスをヘッダ付きで用意する  **/
        private static GrooveSpaces.GrooveSpaces getSpacesService(string identityURL, string uri)
        {
            GrooveSpaces.GrooveSpaces spaces = new GrooveSpaces.GrooveSpaces();
            spaces.Url = GrooveValue.GrooveHost + uri;
            spaces.GrooveRequestHeaderValue = new GrooveSpaces.GrooveRequestHeader();
            // Spaces calls also name the identity they act for, which the accounts call does not
            // set.
            spaces.GrooveRequestHeaderValue.GrooveIdentityURL = identityURL;
            spaces.GrooveRequestHeaderValue.GrooveRequestKey = GrooveValue.GrooveRequestKey;
            return spaces;
        }

        /*  ワークスペースをアーカイブファイル(.gsa)に保存する  **/
        public bool ArchiveSpaces(string identityURL, string spaceURI, string filePath, string passphrase)
        {
            try
            {
                getSpacesService(identityURL, spaceURI).ExportAsArchive(filePath + ".gsa", true, true, passphrase, false);
                return true;
            }
            catch (Exception)
            {
                // Any exception from the export becomes false, so the caller reports a failure
                // instead of stopping.
                return false;
            }
        }
    }
}
