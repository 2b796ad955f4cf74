using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>A page as the site answered it: the status, the redirect's target and the HTML.</summary>
public record Trang(HttpStatusCode Ma, string ChuyenDen, string Html, string DiaChi)
{
    public bool Co(string chu) => WebUtility.HtmlDecode(Html).Contains(chu);

    /// <summary>The value the field whose name ends with ten would post; null when none.</summary>
    public string GiaTri(string ten) => TrangWeb.Truong(Html).LastOrDefault(p => p.Key.EndsWith("$" + ten)).Value;
}

/// <summary>
/// Starts the site with the README's start command in a temporary copy of the repository, over a
/// fresh database, signs in as admin and stops the site at the end.
/// </summary>
public class TrangWeb : IDisposable
{
    public const string MatKhau = "matkhau123";
    public readonly string ThuMuc = Path.Combine(Path.GetTempPath(), "quantri-" + Guid.NewGuid().ToString("N"));
    public readonly string Goc;
    public HttpClient May;
    private readonly Process _site;

    public TrangWeb()
    {
        string repo = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(repo, "quantri.csproj"))) repo = Path.GetDirectoryName(repo);
        SaoChep(repo, ThuMuc);
        int cong = CongTrong();
        Goc = "http://127.0.0.1:" + cong + "/";
        var lenh = new ProcessStartInfo("bash", "start.sh") { WorkingDirectory = ThuMuc, RedirectStandardOutput = true };
        lenh.Environment["PORT"] = cong.ToString();
        lenh.Environment["FCGI_PORT"] = CongTrong().ToString();
        _site = Process.Start(lenh);
        _site.BeginOutputReadLine();
        for (int i = 0; i < 600; i++, Thread.Sleep(500))
        {
            try { if (new HttpClient().GetAsync(Goc + "Login.aspx").Result.IsSuccessStatusCode) break; }
            catch (AggregateException) { }
        }
        May = DangNhap("admin", MatKhau).Item1;
    }

    /// <summary>A new client signed in with name and password, and the answer to its sign-in.</summary>
    public (HttpClient, Trang) DangNhap(string ten, string matKhau)
    {
        var may = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() });
        var trang = Gui(may, Mo(may, "../Login.aspx"), new() { ["UserName"] = ten, ["Password"] = matKhau, ["LoginButton"] = "Đăng nhập" });
        return (may, trang);
    }

    public Trang Mo(string url) => Mo(May, url);

    public Trang Mo(HttpClient may, string url)
    {
        var tl = may.GetAsync(new Uri(new Uri(Goc + "src/"), url)).Result;
        return new Trang(tl.StatusCode, tl.Headers.Location?.ToString(), tl.Content.ReadAsStringAsync().Result, tl.RequestMessage.RequestUri.ToString());
    }

    /// <summary>
    /// Posts the page's form back as a browser would, with its fields' current values; truong
    /// sets fields by the end of their name (null clears one), suKien (also by the end of its name) and thamSo fill __EVENTTARGET/__EVENTARGUMENT.
    /// </summary>
    public Trang Gui(Trang trang, Dictionary<string, string> truong, string suKien = null, string thamSo = null, (string, byte[])? tep = null)
        => Gui(May, trang, truong, suKien, thamSo, tep);

    public Trang Gui(HttpClient may, Trang trang, Dictionary<string, string> truong, string suKien = null, string thamSo = null, (string, byte[])? tep = null)
    {
        string html = trang.Html;
        var giaTri = Truong(html);
        string TenDayDu(string ten) => Regex.Match(html, "name=\"([^\"]*\\$" + Regex.Escape(ten) + ")\"").Groups[1].Value is var d && d != "" ? d : ten;
        foreach (var (ten, gt) in truong)
        {
            string ten_day_du = TenDayDu(ten);
            giaTri.RemoveAll(p => p.Key == ten_day_du);
            if (gt != null) giaTri.Add(new(ten_day_du, gt));
        }
        giaTri.RemoveAll(p => p.Key == "__EVENTTARGET" || p.Key == "__EVENTARGUMENT");
        giaTri.Add(new("__EVENTTARGET", suKien == null ? "" : TenDayDu(suKien)));
        giaTri.Add(new("__EVENTARGUMENT", thamSo ?? ""));
        var noiDung = new MultipartFormDataContent();
        foreach (var p in giaTri) noiDung.Add(new StringContent(p.Value), p.Key);
        if (tep != null)
        {
            string ten = Regex.Match(html, "type=\"file\" name=\"([^\"]+)\"").Groups[1].Value;
            noiDung.Add(new ByteArrayContent(tep.Value.Item2), ten, tep.Value.Item1);
        }
        var tl = may.PostAsync(trang.DiaChi, noiDung).Result;
        return new Trang(tl.StatusCode, tl.Headers.Location?.ToString(), tl.Content.ReadAsStringAsync().Result, trang.DiaChi);
    }

    public static string Ma() => Guid.NewGuid().ToString("N")[..8];

    /// <summary>Runs an insert and returns the new row's ID.</summary>
    public long Them(string sql) => long.Parse(Sql(sql + "; select last_insert_rowid();"));

    /// <summary>Runs SQL on the site's database with the sqlite3 command and returns what it prints.</summary>
    public string Sql(string sql)
    {
        var p = Process.Start(new ProcessStartInfo("sqlite3", "App_Data/QuanTri.sqlite") { WorkingDirectory = ThuMuc, RedirectStandardInput = true, RedirectStandardOutput = true });
        p.StandardInput.Write(sql);
        p.StandardInput.Close();
        string kq = p.StandardOutput.ReadToEnd().Trim();
        p.WaitForExit();
        return kq;
    }

    /// <summary>A 4×2 PNG picture to upload.</summary>
    public static readonly byte[] Anh = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAQAAAACCAIAAADwyuo0AAAAEElEQVR4nGM4YWQERwzIHAB+qglhzEG8IAAAAABJRU5ErkJggg==");

    /// <summary>The form's fields with the values a browser would post.</summary>
    public static List<KeyValuePair<string, string>> Truong(string html)
    {
        var giaTri = new List<KeyValuePair<string, string>>();
        foreach (Match m in Regex.Matches(html, "<input ([^>]*)>"))
        {
            string a = m.Groups[1].Value, loai = Thuoc(a, "type"), ten = Thuoc(a, "name");
            if (ten != null && (loai == "hidden" || loai == "text" || loai == "password" || (loai == "checkbox" && a.Contains("checked"))))
                giaTri.Add(new(ten, WebUtility.HtmlDecode(Thuoc(a, "value") ?? (loai == "checkbox" ? "on" : ""))));
        }
        foreach (Match m in Regex.Matches(html, "<select [^>]*name=\"([^\"]+)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
        {
            var chon = Regex.Match(m.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
            if (!chon.Success) chon = Regex.Match(m.Groups[2].Value, "<option[^>]* value=\"([^\"]*)\"");
            if (chon.Success) giaTri.Add(new(m.Groups[1].Value, WebUtility.HtmlDecode(chon.Groups[1].Value)));
        }
        foreach (Match m in Regex.Matches(html, "<textarea [^>]*name=\"([^\"]+)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
            giaTri.Add(new(m.Groups[1].Value, WebUtility.HtmlDecode(m.Groups[2].Value.TrimStart('\r', '\n'))));
        return giaTri;
    }

    /// <summary>The width of a PNG file.</summary>
    public static int Rong(string tep) => System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(File.ReadAllBytes(tep).AsSpan(16));

    private static string Thuoc(string a, string ten) { var m = Regex.Match(a, "\\b" + ten + "=\"([^\"]*)\""); return m.Success ? m.Groups[1].Value : null; }

    private static int CongTrong()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int cong = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return cong;
    }

    private static void SaoChep(string tu, string den)
    {
        Directory.CreateDirectory(den);
        foreach (string f in Directory.GetFiles(tu))
            if (!f.EndsWith(".sqlite")) File.Copy(f, Path.Combine(den, Path.GetFileName(f)));
        foreach (string d in Directory.GetDirectories(tu))
            if (!new[] { "tests", ".git", "obj", "baogia" }.Contains(Path.GetFileName(d))) SaoChep(d, Path.Combine(den, Path.GetFileName(d)));
    }

    public void Dispose()
    {
        _site.Kill(true);
        _site.WaitForExit();
        Directory.Delete(ThuMuc, true);
    }
}

[CollectionDefinition("Site")]
public class SiteCollection : ICollectionFixture<TrangWeb> { }
