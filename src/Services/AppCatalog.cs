/*
 * Fetches the app list as JSON from the catalog address and installs an app. Installing downloads
 * its zip package, resolved against that address, into memory and extracts it into a folder named
 * after the app under the install root. A .version file written after extraction records the
 * installed version; InstalledVersion reads it back, and its absence means not installed.
 */
using System.IO.Compression;
using System.Net.Http.Json;

namespace DradaVex.Services;

public record AppInfo(string Name, string Version, string Url, string Exe);

// Talks to the catalog server and the install folder; package urls are relative to the catalog address.
public class AppCatalog(Uri address, string installRoot)
{
    static readonly HttpClient Http = new();

    public async Task<List<AppInfo>> GetAppsAsync() => await Http.GetFromJsonAsync<List<AppInfo>>(address) ?? [];

    public string Folder(AppInfo app) => Path.Combine(installRoot, app.Name);

    string VersionFile(AppInfo app) => Path.Combine(Folder(app), ".version");

    public string? InstalledVersion(AppInfo app) =>
        File.Exists(VersionFile(app)) ? File.ReadAllText(VersionFile(app)) : null;

    public async Task InstallAsync(AppInfo app, IProgress<double> progress)
    {
        using var response = await Http.GetAsync(new Uri(address, app.Url), HttpCompletionOption.ResponseHeadersRead);
        response.EnsureSuccessStatusCode();
        var length = response.Content.Headers.ContentLength;
        var body = await response.Content.ReadAsStreamAsync();
        var package = new MemoryStream();
        var buffer = new byte[81920];
        int read;
        while ((read = await body.ReadAsync(buffer)) > 0)
        {
            package.Write(buffer, 0, read);
            // Percent of bytes read so far against Content-Length, e.g. 40960 of 81920 gives 50;
            // with no positive length, no progress is reported.
            if (length > 0) progress.Report(100.0 * package.Length / length.Value);
        }
        package.Position = 0;
        ZipFile.ExtractToDirectory(package, Folder(app), overwriteFiles: true);
        File.WriteAllText(VersionFile(app), app.Version);
    }
}
