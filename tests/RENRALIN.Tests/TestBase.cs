/*
 * Gives each test instance its own temporary site root with an App_Data folder, and points the
 * AppDomain's DataDirectory at it so database files land there. Fake HTTP context, request, file
 * and server types let MVC controllers run without a web server. A test builds a controller,
 * passes it through WithContext with form values and files, calls an action, then reads JsonResult
 * values with Json or queries rows with Sql. Parallel runs are disabled for the assembly because
 * DataDirectory is AppDomain-wide and every constructor overwrites it. Dispose deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using RENRALIN.DAL;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RENRALIN.Tests
{
    /// <summary>
    /// Each test gets a fresh App_Data folder (DataDirectory) and site root under a temp folder.
    /// </summary>
    public abstract class TestBase : IDisposable
    {
        protected readonly string Root;
        protected const string Db = "RENRALIN";

        protected TestBase()
        {
            // The "N" format gives 32 hex digits with no dashes, so each instance gets a distinct
            // folder name.
            Root = Path.Combine(Path.GetTempPath(), "renralin-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Root, "App_Data"));
            // ADO.NET replaces |DataDirectory| in connection strings with this value, so the value
            // must be set before any database is opened.
            AppDomain.CurrentDomain.SetData("DataDirectory", Path.Combine(Root, "App_Data"));
        }

        public void Dispose()
        {
            // The folder is deleted recursively, and an IOException, such as from a file still
            // held open, leaves the folder behind instead of failing the test.
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }

        /// <summary>Runs SQL on the test's database, for rows that only a later issue's action saves.</summary>
        protected System.Data.DataSet Sql(string sql, params object[] parameters)
        {
            // Passes the parameters through unchanged with the SQL, always against the database
            // named by Db.
            return SqlHelper.Fill(Db, sql, parameters);
        }

        /// <summary>One key of a JsonResult's anonymous data.</summary>
        protected static object Json(ActionResult result, string key)
        {
            // RouteValueDictionary turns the anonymous object's public properties into keys, so a
            // missing key yields null, and a result that is not a JsonResult throws on the cast.
            return new RouteValueDictionary(((JsonResult)result).Data)[key];
        }

        /// <summary>Gives the controller a request with form values and files, and a server that maps ~/ to Root.</summary>
        protected T WithContext<T>(T controller, NameValueCollection form = null, Dictionary<string, byte[]> files = null) where T : Controller
        {
            // A null form or null files becomes an empty collection, so actions never see a null
            // Form or Files.
            var context = new FakeContext(Root, form ?? new NameValueCollection(), files ?? new Dictionary<string, byte[]>());
            controller.ControllerContext = new ControllerContext(context, new RouteData(), controller);
            return controller;
        }

        class FakeContext : HttpContextBase
        {
            readonly FakeRequest request;
            readonly FakeServer server;
            /// <summary>
            /// Each call to WithContext gets a new Items table, so per-request values do not carry
            /// over between contexts.
            /// </summary>
            readonly System.Collections.Hashtable items = new System.Collections.Hashtable();
            public FakeContext(string root, NameValueCollection form, Dictionary<string, byte[]> files)
            {
                request = new FakeRequest(form, files);
                server = new FakeServer(root);
            }
            public override HttpRequestBase Request { get { return request; } }
            public override HttpServerUtilityBase Server { get { return server; } }
            public override System.Collections.IDictionary Items { get { return items; } }
        }

        class FakeRequest : HttpRequestBase
        {
            readonly NameValueCollection form;
            readonly FakeFiles files;
            public FakeRequest(NameValueCollection form, Dictionary<string, byte[]> files) { this.form = form; this.files = new FakeFiles(files); }
            public override NameValueCollection Form { get { return form; } }
            public override NameValueCollection QueryString { get { return new NameValueCollection(); } }
            /// <summary>
            /// Only the form is searched, so a key given only in the query string reads as null.
            /// </summary>
            public override string this[string key] { get { return form[key]; } }
            public override HttpFileCollectionBase Files { get { return files; } }
            /// <summary>
            /// Every fake request reports POST.
            /// </summary>
            public override string HttpMethod { get { return "POST"; } }
        }

        class FakeFiles : HttpFileCollectionBase
        {
            readonly List<string> names = new List<string>();
            readonly List<HttpPostedFileBase> list = new List<HttpPostedFileBase>();
            public FakeFiles(Dictionary<string, byte[]> files)
            {
                // Keys and files are added in the same pass, so names[i] always names list[i].
                foreach (var f in files) { names.Add(f.Key); list.Add(new FakeFile(f.Key, f.Value)); }
            }
            public override int Count { get { return list.Count; } }
            public override string[] AllKeys { get { return names.ToArray(); } }
            public override HttpPostedFileBase this[int index] { get { return list[index]; } }
            /// <summary>
            /// An unknown name gives null, not an exception.
            /// </summary>
            public override HttpPostedFileBase this[string name] { get { int i = names.IndexOf(name); return i < 0 ? null : list[i]; } }
            public override HttpPostedFileBase Get(int index) { return list[index]; }
            public override HttpPostedFileBase Get(string name) { return this[name]; }
            public override string GetKey(int index) { return names[index]; }
            /// <summary>
            /// Enumeration yields the field names, not the file objects.
            /// </summary>
            public override System.Collections.IEnumerator GetEnumerator() { return names.GetEnumerator(); }
        }

        class FakeFile : HttpPostedFileBase
        {
            readonly string name; readonly byte[] data;
            public FakeFile(string name, byte[] data) { this.name = name; this.data = data; }
            public override string FileName { get { return name; } }
            public override int ContentLength { get { return data.Length; } }
            public override string ContentType { get { return "application/octet-stream"; } }
            /// <summary>
            /// Each read of the property returns a new stream at position 0, so repeated reads all
            /// see the whole content.
            /// </summary>
            public override Stream InputStream { get { return new MemoryStream(data); } }
            public override void SaveAs(string filename) { File.WriteAllBytes(filename, data); }
        }

        class FakeServer : HttpServerUtilityBase
        {
            readonly string root;
            public FakeServer(string root) { this.root = root; }
            public override string MapPath(string path)
            {
                // For example, "~/App_Data/a.txt" loses "~" and "/" to become "App_Data/a.txt",
                // which is then combined with Root; a null path maps to Root itself.
                string relative = (path ?? "").TrimStart('~').TrimStart('/', '\\').Replace('\\', '/');
                return Path.Combine(root, relative);
            }
        }
    }
}
