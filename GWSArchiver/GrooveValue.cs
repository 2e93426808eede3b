/*
 * Reads the local Groove web-service settings from the current user's registry and turns them into
 * what a client needs: the request key, the response key and a localhost base URL with the port.
 * When a key or value is absent, the registry getters return a fixed marker string instead of
 * throwing, so callers must compare results against those markers. ShowDetailedException builds a
 * message box suited to the exception type it receives. AccountList uses it to report failures
 * while collecting account names.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Collections;
using GWSArchiver.GrooveAccounts;
using System.Net;
namespace GWSArchiver
{
    class GrooveValue
    {
        /*  定数宣言  **/
        #region
        //Software\Microsoft\Office\12.0\GrooveキーのMSGrooveValue
        //Software\Microsoft\Office\12.0\Groove\WebServices/GrooveLocalHTTPPortキーのMSGrooveValue

        //Grooveが使用するするレジストリキー
        private const string GROOVE_REGISTRY_KEY_PATH
            = @"Software\Microsoft\Office\12.0\Groove";
        //Grooveのウェブサービスが使用するレジストリキー
        private const string GWS_REGISTRY_KEY_PATH
            = @"Software\Microsoft\Office\12.0\Groove\WebServices";

        /// <summary>
        /// GrooveHost reads the port value under the Groove key, while both key values are read
        /// under the WebServices key.
        /// </summary>
        private const string GWS_LOCAL_HTTP_PORT = "GrooveLocalHTTPPort";                       // Grooveローカルポート
        private const string GWS_LOCAL_RESPONSE_KEY = "LocalResponseKey";                       // リスポンスキー
        private const string GWS_LOCAL_REQUEST_KEY = "LocalRequestKey";                         // リクエストキー
        
        // 現在の仕様で使用されているKind 値
        private const int CNS_KIND_SPACE = 0;
        private const int CNS_KIND_TOOL = 1;
        private const int CNS_KIND_FILE = 2;
        private const int CNS_KIND_FORM = 3;

        /// <summary>
        /// Scheme and host only; GrooveHost appends ":" and the port, so no trailing slash belongs
        /// here.
        /// </summary>
        private const string localHost = "http://localhost";

        #endregion 定数宣言終わり

        /*  software¥Microsoft¥Office¥12.0¥Groove¥WebServices | LocalRequestKeyを得る  */
        public static string GrooveRequestKey
        {
            get
            {
                // OpenSubKey with one argument opens the key read-only and yields null when it
                // does not exist, which is mapped to the marker "Exception".
                RegistryKey subKey = Registry.CurrentUser.OpenSubKey(GWS_REGISTRY_KEY_PATH);
                if (subKey == null)
                {
                    return "Exception";
                }
                // The cast throws InvalidCastException if the value is stored as a non-string
                // type; the key is closed before the null test so the handle is released on both
                // paths.
                string value = (string)subKey.GetValue(GWS_LOCAL_REQUEST_KEY);
                subKey.Close();
                if (value == null)
                {
                    return "Exception";
                }
                
                return value;
            }
        }

        /*  Grooveのポートを得る  */
        public static string GrooveHost
        {
            get
            {
                RegistryKey subKey = Registry.CurrentUser.OpenSubKey(GROOVE_REGISTRY_KEY_PATH);
                if (subKey == null)
                {
                    return "SecurityException";
                }
                string Port = subKey.GetValue(GWS_LOCAL_HTTP_PORT, 9080).ToString();
                subKey.Close();
                if (Port == null)
                {
                    return "SecurityException";
                }

                return localHost + ":" + Port;
            }
        }

        /*  LocalResponseKeyを得る  **/
        public static string GrooveLocalResponseKey
        {
            get
            {
                RegistryKey subKey = Registry.CurrentUser.OpenSubKey(GWS_REGISTRY_KEY_PATH);
                if (subKey == null)
                {
                    return "SecurityException";
                }
                // Same pattern as GrooveRequestKey, but the failure marker here is
                // "SecurityException".
                string ResKey = (string)subKey.GetValue(GWS_LOCAL_RESPONSE_KEY);
                subKey.Close();
                if (ResKey == null)
                {
                    return "SecurityException";
                }
                return ResKey;
            }
        }
        /*  例外のダイアログを表示する  **/
        public static void ShowDetailedException(Exception ex)
        {
            StringBuilder detail = new StringBuilder();
            string title = "";
            // WebExceptionの場合、サーバから返された情報を取得
            if (ex is WebException)
            {
                WebException webEx = (WebException)ex;
                title += "Webで例外が発生しました";
                detail.Append(webEx.ToString());
                detail.Append("\nServer Response:\n");
                // A WebException that carries an HTTP response has its body read to the end and
                // appended, so the server's error text appears in the dialog.
                if (webEx.Response != null)
                {
                    using (System.IO.StreamReader reader = new System.IO.StreamReader(webEx.Response.GetResponseStream()))
                    {
                        detail.Append(reader.ReadToEnd());
                    }
                }
            }
            else if (ex is System.Web.Services.Protocols.SoapException)
            {
                System.Web.Services.Protocols.SoapException soapEx = (System.Web.Services.Protocols.SoapException)ex;
                title += "Webサービスで例外が発生しました";
                detail.Append(soapEx.Message);
                detail.Append("\n詳細:\n");
                detail.Append(soapEx.Detail);
            }
            else
            {
                title += "例外が発生しました";
                detail.Append(ex.Message);
                detail.Append("Stack Trace:\n");
                detail.Append(ex.StackTrace);
                detail.Append("\n");
                Exception innerEx = ex.InnerException;
                // Each inner exception is appended in full, outermost first, separated by a line
                // of asterisks, until the chain ends.
                while (innerEx != null)
                {
                    detail.Append("\n****************\n");
                    detail.Append(innerEx.ToString());
                    innerEx = innerEx.InnerException;
                }
            }
            MessageBox.Show(detail.ToString(), title);
        }


        public static ArrayList AccountList()
        {
            ArrayList accountList = new ArrayList();
            try
            {
                // Names are added in the order returned; if the call or loop throws, the error is
                // shown and the names gathered so far, possibly none, are still returned.
                Account2[] account = GrooveAPIs.GrooveElements.getAccounts();
                foreach (Account2 ac in account)
                {
                    accountList.Add(ac.Name);
                }
            }
            catch (Exception ex)
            {
                GrooveValue.ShowDetailedException(ex);
            }
            return accountList;
        }
    }
}
