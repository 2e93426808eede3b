// Microsoft Office Groove のスタンドイン（スタブ）。
// 本物の Groove はここでは使えないため、GWSArchiver が呼ぶローカル Web サービス
// （GrooveAccounts.Read2、GrooveSpaces.Read、GrooveSpaces.ExportAsArchive）だけを、
// 横に置いたデータファイル workspaces.txt（1行1ワークスペース: account|identity|workspace|local）から答える。
// 起動時にポートと新しいリクエストキー・レスポンスキーを Groove と同じレジストリ値に書き込み、止めるまで動く。
// 使い方: GROOVE.exe [ポート（既定 9080）]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using Microsoft.Win32;

namespace GROOVE
{
    static class Program
    {
        private const string SOAP_NS = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string CORE_NS = "http://webservices.groove.net/Groove/2.0/Core/";
        private const string ACCOUNTS_NS = "http://webservices.groove.net/Groove/2.0/Accounts/";
        private const string SPACES_NS = "http://webservices.groove.net/Groove/2.0/Spaces/";
        private const string ACCOUNTS_PATH = "/GWS/Groove/2.0/Accounts/";

        class Identity
        {
            public string Account, Name, URI, SpacesPath;
            public List<Workspace> Spaces = new List<Workspace>();
        }

        class Workspace
        {
            public string Name, URI;
            public bool Local;
            public Identity Identity;
        }

        private static List<string> accounts = new List<string>();
        private static List<Identity> identities = new List<Identity>();
        private static List<Workspace> workspaces = new List<Workspace>();
        private static string requestKey = Guid.NewGuid().ToString("N");
        private static string responseKey = Guid.NewGuid().ToString("N");

        static void Main(string[] args)
        {
            int port = (args.Length > 0) ? int.Parse(args[0]) : 9080;
            LoadData(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "workspaces.txt"));

            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Office\12.0\Groove");
            key.SetValue("GrooveLocalHTTPPort", port);
            key.Close();
            key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Office\12.0\Groove\WebServices");
            key.SetValue("LocalRequestKey", requestKey);
            key.SetValue("LocalResponseKey", responseKey);
            key.Close();

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Start();
            Console.WriteLine("GROOVE stand-in: http://localhost:" + port + "/");

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                byte[] body;
                try
                {
                    body = Answer(context.Request);
                    context.Response.StatusCode = 200;
                }
                catch (Exception e)
                {
                    body = Envelope(null, w =>
                    {
                        w.WriteStartElement("soap", "Fault", SOAP_NS);
                        w.WriteElementString("faultcode", "soap:Server");
                        w.WriteElementString("faultstring", e.Message);
                        w.WriteEndElement();
                    });
                    context.Response.StatusCode = 500;
                }
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        /*  workspaces.txt を読む  **/
        static void LoadData(string path)
        {
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                string[] item = line.Split('|');
                if (item.Length != 4)
                {
                    continue;
                }
                if (!accounts.Contains(item[0]))
                {
                    accounts.Add(item[0]);
                }
                Identity identity = identities.Find(i => i.Account == item[0] && i.Name == item[1]);
                if (identity == null)
                {
                    int n = identities.Count + 1;
                    identity = new Identity { Account = item[0], Name = item[1], URI = "grooveIdentity:///identity" + n,
                        SpacesPath = "/GWS/Groove/2.0/Spaces/grooveIdentity/identity" + n + "/" };
                    identities.Add(identity);
                }
                Workspace space = new Workspace { Name = item[2], Local = bool.Parse(item[3]), Identity = identity,
                    URI = "/GWS/Groove/2.0/Spaces/grooveTelespace/space" + (workspaces.Count + 1) + "/" };
                identity.Spaces.Add(space);
                workspaces.Add(space);
            }
        }

        /*  SOAP 要求に答える（誤りは例外にして SOAP Fault で返す）  **/
        static byte[] Answer(HttpListenerRequest request)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(request.InputStream);
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("soap", SOAP_NS);
            ns.AddNamespace("core", CORE_NS);
            XmlNode key = doc.SelectSingleNode("/soap:Envelope/soap:Header/core:GrooveRequestHeader/core:GrooveRequestKey", ns);
            if (key == null || key.InnerText != requestKey)
            {
                throw new Exception("GrooveRequestKey is not valid.");
            }
            XmlElement call = (XmlElement)doc.SelectSingleNode("/soap:Envelope/soap:Body/*", ns);
            string path = request.Url.AbsolutePath;

            if (call.LocalName == "Read2" && call.NamespaceURI == ACCOUNTS_NS && path == ACCOUNTS_PATH)
            {
                return Envelope(responseKey, w => WriteAccounts(w));
            }
            if (call.LocalName == "Read" && call.NamespaceURI == SPACES_NS)
            {
                Identity identity = identities.Find(i => i.SpacesPath == path);
                if (identity == null)
                {
                    throw new Exception("No identity at " + path);
                }
                return Envelope(responseKey, w => WriteSpaces(w, identity));
            }
            if (call.LocalName == "ExportAsArchive" && call.NamespaceURI == SPACES_NS)
            {
                Workspace space = workspaces.Find(s => s.URI == path);
                if (space == null)
                {
                    throw new Exception("No workspace at " + path);
                }
                WriteArchive(space, call);
                return Envelope(responseKey, w => w.WriteElementString("ExportAsArchiveResponse", SPACES_NS, ""));
            }
            throw new Exception("Unknown request " + call.LocalName + " at " + path);
        }

        static void WriteAccounts(XmlWriter w)
        {
            w.WriteStartElement("Read2Response", ACCOUNTS_NS);
            w.WriteStartElement("Read2Result", ACCOUNTS_NS);
            for (int n = 0; n < accounts.Count; n++)
            {
                w.WriteStartElement("Account2", ACCOUNTS_NS);
                w.WriteElementString("URI", ACCOUNTS_NS, "grooveAccount:///account" + (n + 1));
                w.WriteElementString("Name", ACCOUNTS_NS, accounts[n]);
                w.WriteStartElement("Identities", ACCOUNTS_NS);
                foreach (Identity identity in identities.FindAll(i => i.Account == accounts[n]))
                {
                    w.WriteStartElement("Identity2", ACCOUNTS_NS);
                    w.WriteElementString("URI", ACCOUNTS_NS, identity.URI);
                    w.WriteElementString("Name", ACCOUNTS_NS, identity.Name);
                    w.WriteElementString("Spaces", ACCOUNTS_NS, identity.SpacesPath);
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteEndElement();
            }
            w.WriteEndElement();
            w.WriteEndElement();
        }

        static void WriteSpaces(XmlWriter w, Identity identity)
        {
            w.WriteStartElement("ReadResponse", SPACES_NS);
            w.WriteStartElement("ReadResult", SPACES_NS);
            foreach (Workspace space in identity.Spaces)
            {
                w.WriteStartElement("Space", SPACES_NS);
                w.WriteElementString("URI", SPACES_NS, space.URI);
                w.WriteElementString("Name", SPACES_NS, space.Name);
                w.WriteElementString("Local", SPACES_NS, space.Local ? "true" : "false");
                w.WriteElementString("IdentityURL", SPACES_NS, identity.URI);
                w.WriteEndElement();
            }
            w.WriteEndElement();
            w.WriteEndElement();
        }

        /*  アーカイブファイルを FileURI に書く（フォルダが無ければ例外）  **/
        static void WriteArchive(Workspace space, XmlElement call)
        {
            Func<string, string> arg = name => call[name, SPACES_NS] == null ? "" : call[name, SPACES_NS].InnerText;
            // In this stub the archive is a short text summary and the passphrase is only noted as
            // yes or no, unlike Groove's ExportAsArchive, which writes an actual workspace archive
            // file.
            File.WriteAllText(arg("FileURI"),
                "Groove workspace archive (GROOVE stand-in)\n"
                + "Workspace: " + space.Name + "\n"
                + "URI: " + space.URI + "\n"
                + "Identity: " + space.Identity.Name + " " + space.Identity.URI + "\n"
                + "IncludeMembers: " + arg("IncludeMembers") + "\n"
                + "IncludeData: " + arg("IncludeData") + "\n"
                + "ReadOnly: " + arg("ReadOnly") + "\n"
                + "Passphrase: " + (arg("Passphrase") == "" ? "no" : "yes") + "\n");
        }

        static byte[] Envelope(string key, Action<XmlWriter> body)
        {
            MemoryStream stream = new MemoryStream();
            using (XmlWriter w = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                w.WriteStartElement("soap", "Envelope", SOAP_NS);
                if (key != null)
                {
                    w.WriteStartElement("soap", "Header", SOAP_NS);
                    w.WriteStartElement("GrooveResponseHeader", CORE_NS);
                    w.WriteElementString("GrooveResponseKey", CORE_NS, key);
                    w.WriteEndElement();
                    w.WriteEndElement();
                }
                w.WriteStartElement("soap", "Body", SOAP_NS);
                body(w);
                w.WriteEndElement();
                w.WriteEndElement();
            }
            return stream.ToArray();
        }
    }
}
