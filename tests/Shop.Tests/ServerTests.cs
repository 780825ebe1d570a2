/*
 * Runs the built program in two roles: a long-lived shop server started with a settings file, and
 * a front end started once per request that takes its request from CGI environment variables and
 * standard input and writes the reply to standard output. ShopServer copies the shipped settings
 * into a temporary folder, prefixing the channel names with the folder name, pointing the store at
 * that folder and the other data paths at the repository, and cutting the time-out to 1500 ms. The
 * tests check replies in sequence, the 503 and the start-up error while the server is down, and
 * the same pages served through lighttpd.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using Xunit;

// The shop server started as README says, on the shipped settings (its own channel names, a store file of its
// own, a short time-out), and the front end run as a web server runs a CGI.
public sealed class ShopServer : IDisposable
{
    /// <summary>
    /// A new temporary folder per fixture; Dispose deletes it with everything in it, the copied
    /// settings and store file included.
    /// </summary>
    public readonly string Folder = Directory.CreateTempSubdirectory("shop").FullName;
    public readonly string Settings;
    /// <summary>
    /// The shared framework directory sits three levels below the install root that holds the
    /// dotnet executable.
    /// </summary>
    public static readonly string Dotnet = Path.GetFullPath(Path.Combine(System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory(), "../../../dotnet"));
    public static readonly string Program = Path.Combine(AppContext.BaseDirectory, "Shop.dll");
    private Process server;

    public ShopServer()
    {
        Settings = Path.Combine(Folder, "shop.ini");
        // The "=data/shop.db" replacement must run before the general "=data/" one, or the store
        // would be pointed at the repository's data folder instead of the temporary one.
        File.WriteAllText(Settings, File.ReadAllText(Path.Combine(BuildTests.Root, "data", "shop.ini"))
            .Replace("=shop-", "=" + Path.GetFileName(Folder) + "-").Replace("timeout=5000", "timeout=1500")
            .Replace("=data/shop.db", "=" + Path.Combine(Folder, "shop.db")).Replace("=data/", "=" + Path.Combine(BuildTests.Root, "data") + "/"));
        Start();
    }

    public void Start()
    {
        server = Process.Start(new ProcessStartInfo(Dotnet, new[] { Program, Settings }) { RedirectStandardOutput = true, WorkingDirectory = Folder });
        // Blocks until the server prints its first line, so no request goes out before it reports
        // serving; a failed start fails the fixture here.
        Assert.StartsWith("shop server: serving", server.StandardOutput.ReadLine());
    }

    public void Stop()
    {
        server.Kill();
        server.WaitForExit();
    }

    public string Request(string query, string body = null)
    {
        var start = new ProcessStartInfo(Dotnet, new[] { Program, Settings }) { RedirectStandardOutput = true, RedirectStandardInput = true };
        // These are the variables a web server hands a CGI; with a body the request becomes a POST
        // whose form arrives on stdin, and CONTENT_LENGTH is its length, e.g.
        // "transaction=getProduct&oid=12" gives 29.
        start.Environment["REQUEST_METHOD"] = body == null ? "GET" : "POST";
        start.Environment["QUERY_STRING"] = query;
        start.Environment["CONTENT_TYPE"] = "application/x-www-form-urlencoded";
        start.Environment["CONTENT_LENGTH"] = (body ?? "").Length.ToString();
        using Process frontEnd = Process.Start(start);
        frontEnd.StandardInput.Write(body ?? "");
        // Closing stdin gives the front end end-of-file right after the body.
        frontEnd.StandardInput.Close();
        // Reading all output before WaitForExit keeps the child from blocking on a full pipe.
        string reply = frontEnd.StandardOutput.ReadToEnd();
        frontEnd.WaitForExit();
        return reply;
    }

    public void Dispose()
    {
        Stop();
        Directory.Delete(Folder, true);
    }
}

public class ServerTests : IClassFixture<ShopServer>
{
    private readonly ShopServer shop;

    public ServerTests(ShopServer shop) => this.shop = shop;

    [Fact]
    public void RequestsReachTheServerOneAfterTheOther()
    {
        string shops = shop.Request("transaction=getShops");
        Assert.StartsWith("Content-Type: text/html\r\n\r\n<html>", shops);
        Assert.Contains("West Games</a>, Cologne", shops);
        Assert.Contains("<h1>South Sounds</h1>", shop.Request("transaction=visitShop&oid=2"));
        // An empty query with a POST body still reaches the product page, so the transaction is
        // read from the body as well.
        Assert.Contains("<h1>Chess Set</h1>", shop.Request("", "transaction=getProduct&oid=12"));
        Assert.Contains("Unknown transaction", shop.Request("transaction=deleteShops"));
        // A query that names no transaction gets a 400 status instead of a page.
        Assert.StartsWith("Status: 400", shop.Request("oid=2"));
    }

    [Fact]
    public void AStoppedServerGives503WithinTheTimeOutAndARestartLoadsTheSavedStoreOrSaysWhatItCannotRead()
    {
        shop.Stop();
        var clock = Stopwatch.StartNew();
        Assert.StartsWith("Status: 503 Service Unavailable", shop.Request("transaction=getShops"));
        // The clock starts after Stop, so front-end start-up counts toward the 1500 ms the
        // settings allow.
        Assert.True(clock.ElapsedMilliseconds < 1500);
        File.WriteAllText(shop.Settings, File.ReadAllText(shop.Settings).Replace("shop.def", "never.def"));
        string store = Path.Combine(shop.Folder, "shop.db");
        // With the script renamed and the store moved away, the server has nothing to load and
        // must name both paths and exit with 1.
        File.Move(store, store + ".kept");
        using (Process refused = Process.Start(new ProcessStartInfo(ShopServer.Dotnet, new[] { ShopServer.Program, shop.Settings }) { RedirectStandardOutput = true }))
        {
            Assert.Equal($"shop server: cannot read the store file {store} or the script {Path.Combine(BuildTests.Root, "data", "never.def")}", refused.StandardOutput.ReadLine());
            refused.WaitForExit();
            Assert.Equal(1, refused.ExitCode);
        }

        File.Move(store + ".kept", store);
        // Restores the store and restarts the fixture's server so later tests find it running; the
        // settings still name never.def, so this start works from the store file alone.
        shop.Start();
        Assert.Contains("North Books", shop.Request("transaction=getShops"));
    }

    [Fact]
    public void ThePagesThroughARealWebServer()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        // Port 0 lets the system choose a free port, which is released again so lighttpd can bind
        // it.
        listener.Stop();
        string www = Directory.CreateDirectory(Path.Combine(shop.Folder, "www")).FullName;
        File.WriteAllText(Path.Combine(www, "shop.cgi"), $"#!/bin/sh\nexec {ShopServer.Dotnet} {ShopServer.Program} {shop.Settings}\n");
        // 0x1ED is octal 755: the owner may read, write and execute, everyone else read and
        // execute.
        File.SetUnixFileMode(Path.Combine(www, "shop.cgi"), (UnixFileMode)0x1ED);
        // An empty handler in cgi.assign makes lighttpd execute the .cgi script itself.
        File.WriteAllText(Path.Combine(shop.Folder, "lighttpd.conf"), $"server.document-root = \"{www}\"\nserver.port = {port}\n" +
            "server.bind = \"127.0.0.1\"\nserver.modules = (\"mod_cgi\")\ncgi.assign = (\".cgi\" => \"\")\n");
        using Process web = Process.Start("/usr/sbin/lighttpd", new[] { "-D", "-f", Path.Combine(shop.Folder, "lighttpd.conf") });
        try
        {
            using var client = new HttpClient();
            HttpResponseMessage page = null;
            // Up to 50 tries 100 ms apart, about five seconds, while lighttpd is still starting
            // and refusing connections.
            for (int tries = 0; tries < 50 && page == null; tries++)
            {
                try
                {
                    page = client.GetAsync($"http://127.0.0.1:{port}/shop.cgi?transaction=visitShop&oid=3").Result;
                }
                catch (AggregateException)
                {
                    System.Threading.Thread.Sleep(100);
                }
            }

            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            string body = page.Content.ReadAsStringAsync().Result;
            // lighttpd turns the CGI header into the HTTP header, so the direct reply must equal
            // that header followed by the same body.
            Assert.Equal(shop.Request("transaction=visitShop&oid=3"), "Content-Type: text/html\r\n\r\n" + body);
            Assert.Equal(HttpStatusCode.BadRequest, client.GetAsync($"http://127.0.0.1:{port}/shop.cgi?transaction=x").Result.StatusCode);
        }
        finally
        {
            // Runs even when an assertion fails, so lighttpd does not outlive the test.
            web.Kill();
        }
    }
}
